using System;
using System.Runtime.Serialization;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// WMI関連エラー
    /// </summary>
    [Serializable()]
    public class WMIException : Exception
    {
        /// <summary>
        /// GetObjectData writes the code beside the base data, and the serialization constructor
        /// reads it back.
        /// </summary>
        private uint _code;

        /// <summary>
        /// コンストラクタ(WMIエラーコードを指定)
        /// </summary>
        /// <param name="code">WMI_ERROR_CODE</param>
        public WMIException(uint code) : base()
        {
            // Message and inner exception stay at the base defaults. Only the code is recorded.
            _code = code;
        }

        /// <summary>
        /// コンストラクタ(WMIエラーコードを指定)
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="code">WMI_ERROR_CODE</param>
        public WMIException(uint code, string message) : base(message)
        {
            _code = code;
        }

        /// <summary>
        /// コンストラクタ(InnerExceptionを指定)
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="innerException">IException</param>
        public WMIException(uint code, string message, Exception innerException) : base (message, innerException)
        {
            _code = code ;
        }

        /// <summary>
        /// コンストラクタ(シリアライズデータを指定)
        /// </summary>
        /// <param name="info">シリアライズデータ</param>
        /// <param name="context">ストリームコンテキスト</param>
        public WMIException(uint code, SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _code = code;
        }

        /// <summary>
        /// コンストラクタ(シリアライズデータを指定)
        /// </summary>
        /// <param name="info">シリアライズデータ</param>
        /// <param name="context">ストリームコンテキスト</param>
        protected WMIException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _code = info.GetUInt32("ErrorCode");
        }

        /// <summary>
        /// ErrorCode取得
        /// </summary>
        public uint ErrorCode
        {
            get { return _code; }
        }

        /// <summary>
        /// シリアライズ
        /// </summary>
        /// <param name="info">シリアライズデータ</param>
        /// <param name="context">ストリームコンテキスト</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ErrorCode", _code);
        }

    }
}
