using System;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// 日付／時刻設定
    /// </summary>
    public class DateTimeSetting
    {
        private string _ntp;
        private string _date;
        private string _time;
        private string _timeZone;
        private bool _useNtp;

        /// <summary>
        /// コンストラクタ（パラメータ）
        /// </summary>
        /// <param name="ntp">NTPサーバー</param>
        /// <param name="date">日付</param>
        /// <param name="time">時刻</param>
        /// <param name="timeZone">タイムゾーン</param>
        /// <param name="useNtp">NTPサービス</param>
        public DateTimeSetting(string ntp, string date, string time, string timeZone, bool useNtp)
        {
            // Date, time and time zone are stored as strings and never parsed here, so their
            // format is up to whoever builds the object.
            _ntp = ntp;
            _date = date;
            _time = time;
            _timeZone = timeZone;
            _useNtp = useNtp;
        }

        /// <summary>
        /// NTPサーバー
        /// </summary>
        public string NTP { get { return _ntp; } }
        /// <summary>
        /// 日付
        /// </summary>
        public string Date { get { return _date; } }
        /// <summary>
        /// 時刻
        /// </summary>
        public string Time { get { return _time; } }
        /// <summary>
        /// タイムゾーン
        /// </summary>
        public string TimeZone { get { return _timeZone; } }
        /// <summary>
        /// NTPサービス
        /// </summary>
        public bool UseNtp { get { return _useNtp; } }
    }
}
