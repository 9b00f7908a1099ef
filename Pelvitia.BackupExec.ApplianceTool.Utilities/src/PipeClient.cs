/*
 * Sends configuration and control requests to a local service over a named pipe and returns the
 * service's numeric result, where 0 means success. The constructor connects at once, so an
 * instance exists only once a server is listening. Each public Send method takes a machine-wide
 * named mutex and packs its arguments into a command-specific payload inside a RequestPacket. It
 * then hands the packet to one of two SendRequestPacket overloads, which write the bytes, read one
 * reply and decode its ReturnCode; the overload with an out ResponsePacket also lets SendLogin and
 * SendProxySettingRequest decode the reply's message into a typed response. Exceptions inside a
 * request become fixed nonzero codes, each Send method releases the mutex in its finally block,
 * and Dispose closes the pipe and drops any lock still held.
 */
#region using


using System;
using System.IO.Pipes;
using Pelvitia.BackupExec.ApplianceTool.Utilities;
using System.Threading;


#endregion

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// 名前付きパイプ経由で設定要求を送信するクライアント
    /// </summary>
    public class PipeClient : IDisposable
    {
        #region P R I V A T E   F I E L D S

        #region "Constants"

        /// <summary>
        /// Passed to every Logger call as the source name, together with a PositionNo value that
        /// marks where in this class the entry was written.
        /// </summary>
        private const string FileName = "PipeClient.cs";

        /// <summary>
        /// パスワードパラメータ固定文字
        /// </summary>
        private const string ConstPassword = "[password]";

        /// <summary>
        /// パイプより受信するデータ量
        /// </summary>
        private const int SizeReceiveBuffer = 20000;

        /// <summary>
        /// Windows以外（Mono）のパイプはメッセージモードとWaitForPipeDrainを持たないため、1回のReadを応答とする
        /// </summary>
        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        #endregion

        #region "Other"

        /// <summary>
        /// Opened and connected once in the constructor and reused by every request on this
        /// instance, with one reply read for each request written.
        /// </summary>
        private NamedPipeClientStream _pipeClient = null;

        /// <summary>
        /// Each instance keeps its own handle and the owned flag below; the named mutex itself is
        /// what keeps requests from several instances and threads apart.
        /// </summary>
        private Mutex _psPipeMutex = null;

        /// <summary>
        /// Set only after WaitOne has granted the mutex, including the abandoned case, and cleared
        /// just before ReleaseMutex, so LeaveCriticalSection releases only a lock this instance
        /// actually holds.
        /// </summary>
        private bool _psPipeMutexOwned = false;

        #endregion

        #endregion

        #region P U B L I C E N U M

        /// <summary>
        /// 日時の変更方法定義
        /// </summary>
        public enum ModeDateState : uint
        {
            /// <summary>
            /// Cast to uint and sent as the payload Mode, so NTP goes out as 0 and NONE as 1.
            /// </summary>
            NTP,    // NTPを使用する場合
            NONE,   // 日時を変更しない場合
        };

        /// <summary>
        /// ドメインに属すかどうか
        /// </summary>
        public enum ModeDomainState : uint
        {
            /// <summary>
            /// Cast to uint for the host and domain payload Mode, so Join is sent as 0 and Leave as
            /// 1.
            /// </summary>
            Join,   // 参加する場合
            Leave,  // 参加しない場合
        };

        /// <summary>
        /// ネットワーク設定方法定義
        /// </summary>
        public enum ModeNetworkState : uint
        {
            /// <summary>
            /// Sent as the network Mode: Add = 0, Remove = 1, Check = 2, UseDHCP = 3.
            /// </summary>
            Add,    // 追加
            Remove, // 削除
            Check,  // 存在確認
            UseDHCP, // DHCPを使用
        };

        /// <summary>
        /// プロキシ使用状態
        /// </summary>
        public enum ModeProxyState : uint
        {
            /// <summary>
            /// Sent as the proxy payload Mode, with DontUseProxy as 0 and UseProxy as 1.
            /// </summary>
            DontUseProxy,   // プロキシ経由でインターネット接続しない
            UseProxy,       // プロキシ経由でインターネット接続する
        };

        /// <summary>
        /// リブート・シャットダウン定義
        /// </summary>
        public enum ModeRebootShutdown : uint
        {
            /// <summary>
            /// Cast to uint for the reboot payload Mode, giving 0 for Reboot and 1 for Shutdown.
            /// </summary>
            Reboot,     // リブート
            Shutdown    // シャットダウン
        };

        #endregion

        #region P R I V A T E   E N U M

        /// <summary>
        /// 位置No
        /// </summary>
        private enum PositionNo
        {
            //コンストラクタ
            Constructor = 10,
            //ディスポーザブル　エントリポイント（インスタンスにて使用する場合）
            Dispose = 20,
            // virtualパターン
            virtualDispose = 30,
            //---解放中か
            IsDisposing = 31,
            //---接続中か
            PipeClientIsConnect = 32,

            //パイプ接続設定書込み共通メソッド
            SendRequestPacket = 40,
            //---データ受信失敗
            PipeClientReadFailed = 41,
            //---例外発生
            SendRequestPacket_Exception = 42,

            //DNS情報設定メソッド
            SendDNSSetting = 50,
            //---例外発生
            SendDNSSetting_Exception = 51,

            //リブート・シャットダウンメソッド
            SendRebootShutdown = 60,
            //---例外発生
            SendRebootShutdown_Exception = 61,

            //パスワード情報設定メソッド
            SendPasswordChange = 70,
            //---例外発生
            SendPasswordChange_Exception = 71,

            //ネットワーク設定メソッド
            SendNetworkSetting = 80,
            //---例外発生
            SendNetworkSetting_Exception = 81,

            //ドメイン参加情報設定メソッド
            SendDomainSetting = 90,
            //---例外発生
            SendDomainSetting_Exception = 91,

            //日付変更情報設定メソッド
            SendDateTimeSetting = 100,
            //---例外発生
            SendDateTimeSetting_Exception = 101,

            //アカウント変更情報設定メソッド
            SendNamePasswordChange = 110,
            //---例外発生
            SendNamePasswordChange_Exception = 111,

            //プロキシ情報設定メソッド
            SendProxySetting = 120,
            //---例外発生
            SendProxySetting_Exception = 121,

            /// <summary>
            /// These values appear only in log entries. Each method takes a multiple of ten and its
            /// inner steps take the next numbers, so a logged 131 points to the catch block of
            /// SendBatchExecute.
            /// </summary>
            SendBatchExecute = 130,        // バッチ処理の実行要求
            SendBatchExecute_Exception = 131,      // 例外発生

            /// <summary>
            /// Logged on entry to EnterCriticalSection; 141 marks the path where WaitOne timed out
            /// and the request is refused.
            /// </summary>
            EnterCriticalSection = 140,         // クリティカルセクションに入る
            PipeMutexTimeout = 141,             // Mutexロック失敗

            /// <summary>
            /// 152 is written when releasing or disposing the mutex throws; that error is logged
            /// and not passed on.
            /// </summary>
            LeaveCriticalSection = 150,         // クリティカルセクションから出る
            PipeMutexRelease = 151,             // Mutexロック解除
            LeaveCriticalSection_Exception = 152,  // クリティカルセクションから出る際、エラー発生

            //ホスト名のドメイン参加情報設定メソッド
            SendHostDomainChange = 160,
            //---例外発生
            SendHostDomainChange_Exception = 161,

            //パイプ接続設定書込み共通メソッド
            SendRequestPacketGetMessage = 170,
            //---データ受信失敗
            PipeClientReadFailedGetMessage = 171,
            //---例外発生
            SendRequestPacketGetMessage_Exception = 172,

            //プロキシ設定問い合わせメソッド
            SendProxySettingRequest = 180,
            //---例外発生
            SendProxySettingRequest_Exception = 181,

            // ログイン問い合わせ
            Login = 190,
            Login_Exception = 191,

            // アラート問い合わせ
            SendAlertRequest = 200,
            SendAlertRequestRequest_Exception = 201,

        }   // enum PositionNo

        #endregion

        #region C O N S T R U C T O R

        /// <summary>
        /// 電源OFFスクリプト用パイプクライアント クラスのデフォルトコンストラクタ
        /// </summary>
        public PipeClient()
        {
            // If Connect below throws, only this start entry is written and the end entry at the
            // bottom never appears.
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.Constructor);

            // The name "." means the local machine, and the pipe name must match the one the
            // service listens on. Connect(PipeTimeout) throws TimeoutException after 2 seconds if no
            // server is listening, so the constructor throws and no instance is returned.
            _pipeClient = new NamedPipeClientStream(".", Constants.PipeName, PipeDirection.InOut);
            _pipeClient.Connect(Constants.PipeTimeout);
            if (IsWindows)
            {
                // In message read mode each Read stops at the end of one reply from the service,
                // which SendRequestPacket relies on when it treats a single Read as the whole
                // response.
                _pipeClient.ReadMode = PipeTransmissionMode.Message;
            }

            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.Constructor);
        }   // PipeClient()

        #endregion

        #region P U B L I C   M E T H O D S

        /// <summary>
        /// メモリの解放処理
        /// </summary>
        /// <remarks>
        /// <para>インスタンスにて呼び出しを行った場合、明示的に解放処理を行う時に使用する</para>
        /// </remarks>
        public void Dispose()
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.Dispose);

            // 管理リソースクラスを解放するために自らクラスを解放する、true
            Dispose(true);
            // 管理リソースの解放処理の重複チェックを避ける
            GC.SuppressFinalize(this);

            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.Dispose);
        }   // Dispose()

        #endregion P U B L I C   M E T H O D S

        #region P R O T E C T E D   M E T H O D S

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <remarks>
        /// <para>リソース割り当て解除処理</para>
        /// </remarks>
        /// <param name="disposing">リソース可能開放フラグ</param>
        protected virtual void Dispose(bool disposing)
        {
            // Within this class only the public Dispose calls this method, passing true; with
            // false nothing is released and only the two log entries are written.
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.virtualDispose);

            // リソースの状態チェック
            if (disposing)
            {
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugProcess, FileName, (int)PositionNo.IsDisposing);

                // Close runs only while the pipe is connected; Dispose runs either way, so a pipe
                // the service has already closed is released too. LeaveCriticalSection below runs
                // either way, so disposing always drops any lock handle still open.
                if (_pipeClient.IsConnected)
                {
                    Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugProcess, FileName, (int)PositionNo.PipeClientIsConnect);

                    _pipeClient.Close();
                }
                // Disposal follows Close so the stream's handle is let go even when the connection
                // was already lost and Close was skipped.
                _pipeClient.Dispose();

                // Runs after the pipe is gone so a lock left open by an interrupted request is
                // released; with no handle open it only writes its log entries.
                LeaveCriticalSection();
            }

            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.virtualDispose);
        }   // Dispose()

        #endregion

        #region P R I V A T E   M E T H O D S

        /// <summary>
        /// パイプ接続へ要求パケット送信共通メソッド
        /// </summary>
        /// <remarks>
        /// <para>パイプ接続へ要求パケット送信を行います。</para>
        /// <para>変数  ：</para>
        /// <para>i  request    :要求パケット</para>
        /// <para>戻り値：</para>
        /// <para>o      :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <param name="request">要求パケット</param>
        /// <returns>（成功）0, （失敗）0以外</returns>
        private uint SendRequestPacket(RequestPacket request)
        {
            uint ret;

            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendRequestPacket);
            // The command code is logged in hexadecimal, so a Command whose value is 26 appears as
            // 1A.
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ((uint)request.Command).ToString("X"));

            try
            {
                // A fresh converter is made for each call; it turns the request into bytes here
                // and the reply bytes back into a ResponsePacket further down.
                PacketConverter pc = new PacketConverter();

                byte[] requestBuff = pc.ToByteArray(request);
                //WriteすればSATARTが実行される
                _pipeClient.Write(requestBuff, 0, requestBuff.Length);
                if (IsWindows)
                {
                    // On Windows this blocks until the service has read every written byte, so the
                    // Read below waits only for the reply itself.
                    _pipeClient.WaitForPipeDrain();
                }
                // One buffer of SizeReceiveBuffer bytes is allocated per request, and the reply
                // must fit in it, because only a single Read is made.
                byte[] readFromPipeBuffer = new byte[SizeReceiveBuffer];
                //送信先よりの応答取得
                int responseSize = _pipeClient.Read(readFromPipeBuffer, 0, SizeReceiveBuffer);

                //パイプに1メッセージのデータがすべて受け取れたか、受け取りたか
                if (IsWindows && !_pipeClient.IsMessageComplete)
                {
                    // IsMessageComplete is false when the reply did not fit in the buffer, as with
                    // a 25000-byte reply read into the 20000-byte buffer; the rest is not read
                    // here, and the result is a code distinct from the 2000000006 used for
                    // exceptions, so the two failure paths can be told apart.
                    Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugProcess, FileName, (int)PositionNo.PipeClientReadFailed);

                    //通信エラー
                    ret = 2000000004;    //失敗
                }
                else
                {
                    //データのサイズが一度に受け取りたのPacketのSizeだとはかぎないので、
                    //受けとりただけのデータを新たなバッファに格納
                    byte[] readedPacketBuffer = new byte[responseSize];
                    // Only the bytes actually read are copied, so a 48-byte reply gives a 48-byte
                    // array and the converter never sees the unused tail of the 20000-byte buffer.
                    Array.Copy(readFromPipeBuffer, 0, readedPacketBuffer, 0, responseSize);

                    // Any exception from this conversion, or from the write or read above, lands
                    // in the catch below instead of reaching the public method.
                    ResponsePacket response = (ResponsePacket)pc.ToStructure(readedPacketBuffer, typeof(ResponsePacket));
                    // The service's own ReturnCode becomes the result, so 0 here means the service
                    // reported success for the command.
                    ret = response.ReturnCode;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SendRequestPacket_Exception);

                // The caller gets this code instead of the exception; it is the same value the
                // public methods return when their own setup throws.
                ret = 2000000006;    //失敗
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendRequestPacket);
            }
            return ret;
        }   // SendRequestPacket()

        /// <summary>
        /// パイプ接続へ要求パケット送信共通メソッド
        /// </summary>
        /// <remarks>
        /// <para>パイプ接続へ要求パケット送信を行います。</para>
        /// <para>変数  ：</para>
        /// <para>i  request    :要求パケット</para>
        /// <para>o  response   :応答パケット</para>
        /// <para>戻り値：</para>
        /// <para>o      :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <param name="request">要求パケット</param>
        /// <param name="response">応答パケット</param>
        /// <returns>（成功）0, （失敗）0以外</returns>
        private uint SendRequestPacket(RequestPacket request, out ResponsePacket response)
        {
            uint result;

            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendRequestPacketGetMessage);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ((uint)request.Command).ToString("X"));
            // Assigned before the try, so the out value is a fresh ResponsePacket whenever the
            // write, read or decode fails or the reply is incomplete.
            response = new ResponsePacket();

            try
            {
                PacketConverter pc = new PacketConverter();

                byte[] requestBuff = pc.ToByteArray(request);
                //WriteすればSATARTが実行される
                _pipeClient.Write(requestBuff, 0, requestBuff.Length);
                if (IsWindows)
                {
                    _pipeClient.WaitForPipeDrain();
                }
                byte[] readFromPipeBuffer = new byte[SizeReceiveBuffer];
                //送信先よりの応答取得
                int responseSize = _pipeClient.Read(readFromPipeBuffer, 0, SizeReceiveBuffer);

                //パイプに1メッセージのデータがすべて受け取れたか、受け取りたか
                if (IsWindows && !_pipeClient.IsMessageComplete)
                {
                    // A reply larger than the buffer fails the same way as in the other overload,
                    // and response keeps the packet created above.
                    Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugProcess, FileName, (int)PositionNo.PipeClientReadFailedGetMessage);

                    //通信エラー
                    result = 2000000004;    //失敗
                }
                else
                {
                    //データのサイズが一度に受け取りたのPacketのSizeだとはかぎないので、
                    //受けとりただけのデータを新たなバッファに格納
                    byte[] readedPacketBuffer = new byte[responseSize];
                    Array.Copy(readFromPipeBuffer, 0, readedPacketBuffer, 0, responseSize);

                    // Unlike the other overload, the decoded packet is handed back, so callers can
                    // read its message field as well as its ReturnCode.
                    response = (ResponsePacket)pc.ToStructure(readedPacketBuffer, typeof(ResponsePacket));
                    result = response.ReturnCode;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SendRequestPacketGetMessage_Exception);

                // On this path response is still the packet created before the try, not a decoded
                // reply.
                result = 2000000006;    //失敗
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendRequestPacketGetMessage);
            }
            return result;
        }   // SendRequestPacket

        /// <summary>
        /// DNS情報設定メソッド
        /// </summary>
        /// <remarks>
        /// <para>DNS情報設定を行う際に呼び出されます</para>
        /// <para>変数  ：</para>
        /// <para>i  ip         :IPアドレス情報</para>
        /// <para>i  suffix     :ドメインサフィックス</para>
        /// <para>i  wins       :プライマリWINSサーバのIPアドレス</para>
        /// <para>戻り値：</para>
        /// <para>o      :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <param name="ip">IPアドレス文字列</param>
        /// <param name="suffix">ドメインサフィックス文字列</param>
        /// <param name="wins">プライマリWINSサーバのIPアドレス文字列</param>
        /// <param name="firstNicGateway">NIC1にあるゲートウェイ文字列</param>
        /// <returns>（成功）0, （失敗）0以外</returns>
        public uint SendDNSSetting(string ip, string suffix, string wins, string firstNicGateway)
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendDNSSetting);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ip);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, suffix);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, wins);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, firstNicGateway);
            try
            {
                // Taken inside the try, so a lock timeout or other lock failure is caught below
                // and returned as the failure code, while the finally still calls
                // LeaveCriticalSection, which releases only if ownership was recorded.
                EnterCriticalSection();

                PacketConverter pc = new PacketConverter();

                RequestPacket request = new RequestPacket();
                // Command selects the request type sent to the service, and Protocol comes from
                // Constants and is set the same way in every method here.
                request.Command = CommandCode.SetDNSSetting;
                request.Protocol = Constants.ProtocolCode;

                DNSSettingRequestPacket dnsSetInfo = new DNSSettingRequestPacket();
                dnsSetInfo.IPAddress = ip;
                dnsSetInfo.Suffix = suffix;
                dnsSetInfo.WINSAddress = wins;
                dnsSetInfo.FirstNicGateway = firstNicGateway;

                // The DNS fields are serialized on their own and stored in message, so the payload
                // bytes travel nested inside the outer RequestPacket, which SendRequestPacket
                // serializes again.
                request.message = pc.ToByteArray(dnsSetInfo);

                // Returning from inside the try still runs the finally, so the lock is released
                // only after the reply has been read and decoded.
                return (SendRequestPacket(request));
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SendDNSSetting_Exception);
                // Reached when taking the lock or building the packet throws; failures in the
                // exchange itself are already turned into codes by SendRequestPacket.
                return (2000000006);
            }
            finally
            {
                // Runs on success, on a caught error and after a lock timeout alike, keeping the
                // mutex from staying held past this request.
                LeaveCriticalSection();

                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendDNSSetting);
            }

        }   // SendDNSSetting()

        /// <summary>
        /// リブート・シャットダウン送信メソッド
        /// </summary>
        /// <returns>（成功）0, （失敗）0以外</returns>
        public uint SendRebootShutdown(ModeRebootShutdown mode)
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendRebootShutdown);
            // The mode is logged as its number, for example 1 for a shutdown request.
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ((uint)mode).ToString());
            try
            {
                EnterCriticalSection();

                PacketConverter pc = new PacketConverter();

                RequestPacket request = new RequestPacket();
                // Reboot and shutdown share the single GoReboot command, and only the payload Mode
                // set below tells them apart.
                request.Command = CommandCode.GoReboot;
                request.Protocol = Constants.ProtocolCode;

                RebootRequestPacket reboot = new RebootRequestPacket();
                reboot.Mode = (uint)mode;

                request.message = pc.ToByteArray(reboot);

                return (SendRequestPacket(request));
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SendRebootShutdown_Exception);
                return (2000000006);
            }
            finally
            {
                LeaveCriticalSection();

                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendRebootShutdown);
            }

        }   // SendRebootShutdown()

        /// <summary>
        /// パスワード情報設定メソッド
        /// </summary>
        /// <remarks>
        /// <para>変数  ：</para>
        /// <para>i  username   :ソフトアプライアンス管理者（保守者。通常は administ）の名称</para>
        /// <para>i  password   :ソフトアプライアンス管理者（保守者。通常は administ）のパスワード</para>
        /// <para>i  administratorName   :管理者（通常は administrator）のパスワード</para>
        /// <para>i  adminName   :Pelvitiaアカウントのパスワード</para>
        /// <para>戻り値：</para>
        /// <para>i  ret        :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <param name="username">ソフトアプライアンス管理者（保守者。通常は administ）の名称</param>
        /// <param name="password">ソフトアプライアンス管理者（保守者。通常は administ）のパスワード</param>
        /// <param name="administratorName">管理者（通常は administrator）のパスワード</param>
        /// <param name="adminName">Pelvitiaアカウントのパスワード</param>
        /// <returns>（成功）0, （失敗）0以外</returns>
        public uint SendPasswordChange(string username, string password, string administratorName, string adminName)
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendPasswordChange);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, username);
            // Only the placeholder text is logged for the password argument, while the other three
            // arguments are logged as given.
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ConstPassword);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, administratorName);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, adminName);
            try
            {
                EnterCriticalSection();

                PacketConverter pc = new PacketConverter();

                RequestPacket request = new RequestPacket();
                request.Command = CommandCode.ChangePassword;
                request.Protocol = Constants.ProtocolCode;

                // All four strings travel together in one payload, so the service receives them as
                // a single change request.
                PasswordRequestPacket password_info = new PasswordRequestPacket();
                password_info.UserName = username;
                password_info.Password = password;
                password_info.AdministratorName = administratorName;
                password_info.AdminName = adminName;

                // The serialized account payload becomes the message body of the request, which is
                // the only step that differs from the other Send methods.
                request.message = pc.ToByteArray(password_info);

                return (SendRequestPacket(request));
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SendPasswordChange_Exception);
                return (2000000006);
            }
            finally
            {
                LeaveCriticalSection();

                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendPasswordChange);
            }
        }   // SendPasswordChange()

        /// <summary>
        /// ネットワーク設定送信メソッド
        /// </summary>
        /// <remarks>
        /// <para>変数  ：</para>
        /// <para>i  ip         :IPアドレス</para>
        /// <para>i  subnet     :サブネットマスク</para>
        /// <para>i  nic        :NIC ID</para>
        /// <para>i  gateway    :ゲートウェイ</para>
        /// <para>i  mode       :ネットワーク設定定義（mode_add,mode_remove,mode_check）</para>
        ///  -> type  mode_add        :追加
        ///  -> type  mode_remove     :削除
        ///  -> type  mode_check      :存在確認
        /// <para>戻り値：</para>
        /// <para>o     :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <param name="ip">IPアドレス文字列</param>
        /// <param name="subnet">サブネットマスク文字列</param>
        /// <param name="nic">NIC ID文字列</param>
        /// <param name="gateway">ゲートウェイ文字列</param>
        /// <param name="mode">ネットワーク設定定義（mode_add,mode_remove,mode_check）</param>
        ///   -> type mode_add     :追加
        ///   -> type mode_remove  :削除
        ///   -> type mode_check   :存在確認
        /// <returns>（成功）0, （失敗）0以外</returns>
        public uint SendNetworkSetting(string ip, string subnet, uint nic, string gateway, ModeNetworkState mode)
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendNetworkSetting);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ip);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, subnet);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, nic.ToString());
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, gateway);
            // The mode is logged as its number, for example 3 when DHCP is requested.
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ((uint)mode).ToString());
            try
            {
                EnterCriticalSection();

                PacketConverter pc = new PacketConverter();

                RequestPacket request = new RequestPacket();
                request.Command = CommandCode.SetNetworkSetting;
                request.Protocol = Constants.ProtocolCode;

                NetworkSettingRequestPacket net_info = new NetworkSettingRequestPacket();
                net_info.IPAddress = ip;
                net_info.SubnetMask = subnet;
                // nic is a number and is sent as-is, while ip, subnet and gateway are strings
                // passed through without any checks here.
                net_info.NICID = nic;
                net_info.GateWay = gateway;
                // The ModeNetworkState value is sent as its uint number.
                net_info.Mode = (uint)mode;

                request.message = pc.ToByteArray(net_info);

                return (SendRequestPacket(request));
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SendNetworkSetting_Exception);
                return (2000000006);
            }
            finally
            {
                LeaveCriticalSection();

                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendNetworkSetting);
            }
        }   // SendNetworkSetting()

        /// <summary>
        /// 日時情報設定メソッド
        /// </summary>
        /// <remarks>
        /// <para>変数  ：</para>
        /// <para>i mode      :日付設定定義（mode_NTP, mode_NONE）</para>
        /// <para> -> type mode_NTP  :NTPを使用する場合</para>
        /// <para> -> type mode_NONE :日時を変更しない場合</para>
        /// <para>i ip        :IPアドレス</para>
        /// <para>i newdate   :日付</para>
        /// <para>i newtime   :時刻</para>
        /// <para>戻り値：</para>
        /// <para>o     :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <param name="mode">日付設定定義（mode_NTP, mode_NONE）</param>
        /// <param name="ip">IPアドレス文字列</param>
        /// <param name="newdate">日付文字列</param>
        /// <param name="newtime">時刻文字列</param>
        /// <param name="timezone">タイムゾーン</param>
        /// <returns>（成功）0, （失敗）0以外</returns>
        public uint SendDateTimeSetting(ModeDateState mode, string ip, string newdate, string newtime, string timezone)
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendDateTimeSetting);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ((uint)mode).ToString());
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ip);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, newdate);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, newtime);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, timezone);
            try
            {
                EnterCriticalSection();

                PacketConverter pc = new PacketConverter();

                RequestPacket request = new RequestPacket();
                request.Command = CommandCode.SetDateTimeSetting;
                request.Protocol = Constants.ProtocolCode;

                DateTimeSettingRequestPacket date_info = new DateTimeSettingRequestPacket();
                // The uint form of ModeDateState goes first in the payload; the date, time and
                // time zone strings are passed through unchanged.
                date_info.Mode = (uint)mode;
                date_info.IPAddress = ip;
                date_info.Date = newdate;
                date_info.Time = newtime;
                date_info.TimeZone = timezone;

                request.message = pc.ToByteArray(date_info);

                return (SendRequestPacket(request));
            }
            catch (Exception)
            {
                // This catch does not take the exception object, so its log entry has the position
                // number but not the exception details that the other methods record.
                Logger.Error(Logger.LogMode.Detail, Logger.FormatDebugException, FileName, (int)PositionNo.SendDateTimeSetting_Exception);
                return (2000000006);
            }
            finally
            {
                LeaveCriticalSection();

                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendDateTimeSetting);
            }
        }   // SendDateTimeSetting()

        /// <summary>
        /// アカウント変更情報送信メソッド
        /// </summary>
        /// <remarks>
        /// <para>変数  ：</para>
        /// <para>i  username           :ソフトアプライアンス管理者（保守者。通常は administ）の新名称</para>
        /// <para>i  password           :ソフトアプライアンス管理者（保守者。通常は administ）の新パスワード</para>
        /// <para>i  oldUserName        :ソフトアプライアンス管理者（保守者。通常は administ）の旧名称</para>
        /// <para>i  administratorName  :管理者（通常は Administrator）のパスワード</para>
        /// <para>i  adminName          :Pelvitiaアカウントのパスワード</para>
        /// <para>戻り値：</para>
        /// <para>o  ret                :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <param name="username">ソフトアプライアンス管理者（保守者。通常は administ）の新名称</param>
        /// <param name="password">ソフトアプライアンス管理者（保守者。通常は administ）の新パスワード</param>
        /// <param name="oldUserName">ソフトアプライアンス管理者（保守者。通常は administ）の旧名称</param>
        /// <param name="administratorName">管理者（通常は Administrator）のパスワード</param>
        /// <param name="adminName">Pelvitiaアカウントのパスワード</param>
        /// <returns>（成功）0, （失敗）0以外</returns>
        public uint SendNamePasswordChange(string username, string password, string oldUserName, string administratorName, string adminName)
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendNamePasswordChange);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, username);
            // The placeholder text stands in for the new password in the log, and the old and new
            // user names are logged as given.
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ConstPassword);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, oldUserName);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, administratorName);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, adminName);
            try
            {
                EnterCriticalSection();

                PacketConverter pc = new PacketConverter();

                RequestPacket request = new RequestPacket();
                request.Command = CommandCode.ChangeNamePasswordSetting;
                request.Protocol = Constants.ProtocolCode;

                NamePasswordSettingRequestPacket password_info = new NamePasswordSettingRequestPacket();
                password_info.UserName = username;
                password_info.Password = password;
                // The old name is sent alongside the new one, so the service receives both the old
                // and the new user name in one request.
                password_info.OldUserName = oldUserName;
                password_info.AdministratorName = administratorName;
                password_info.AdminName = adminName;

                request.message = pc.ToByteArray(password_info);

                return (SendRequestPacket(request));
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SendNamePasswordChange_Exception);
                return (2000000006);
            }
            finally
            {
                LeaveCriticalSection();

                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendNamePasswordChange);
            }
        }   // SendNamePasswordChange()

        /// <summary>
        /// ホスト名、ドメイン、ユーザ名、パスワード情報変更メソッド
        /// </summary>
        /// <remarks>
        /// <para>変数  ：</para>
        /// <para>i  hostname           :ホスト名</para>
        /// <para>i  mode               :変更状態</para>
        /// <para>i  domain             :ドメイン</para>
        /// <para>i  username           :ユーザ名</para>
        /// <para>i  password           :パスワード</para>
        /// <para>i  oldHostName        :旧ホスト名</para>
        /// <para>戻り値：</para>
        /// <para>o  ret                :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <param name="hostname">ホスト名文字列</param>
        /// <param name="mode">モード（0：参加、1：離脱）</param>
        /// <param name="domain">ドメイン文字列</param>
        /// <param name="username">ドメイン管理者ユーザ名文字列</param>
        /// <param name="password">ドメイン管理者パスワード文字列</param>
        /// <param name="oldHostName">旧ホスト名文字列</param>
        /// <returns>（成功）0, （失敗）0以外</returns>
        public uint SendHostDomainSetting(string hostname, ModeDomainState mode, string domain, string username, string password, string oldHostName)
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendHostDomainChange);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, hostname);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ((uint)mode).ToString());
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, domain);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, username);
            // As in the other credential methods, the placeholder text is logged in place of the
            // password.
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ConstPassword);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, oldHostName);
            try
            {
                EnterCriticalSection();

                PacketConverter pc = new PacketConverter();

                RequestPacket request = new RequestPacket();
                request.Command = CommandCode.ChangeHostDomainSetting;
                request.Protocol = Constants.ProtocolCode;

                HostDomainSettingRequestPacket host_domain_info = new HostDomainSettingRequestPacket();
                host_domain_info.HostName = hostname;
                // The mode goes out as a number, 0 to join the domain and 1 to leave it.
                host_domain_info.Mode = (uint)mode;
                host_domain_info.Domain = domain;
                host_domain_info.UserName = username;
                host_domain_info.Password = password;
                // The previous host name is included so that the service receives both the old and
                // the new host name in one request.
                host_domain_info.OldHostName = oldHostName;

                request.message = pc.ToByteArray(host_domain_info);

                return (SendRequestPacket(request));
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SendHostDomainChange_Exception);
                return (2000000006); //失敗
            }
            finally
            {
                LeaveCriticalSection();

                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendHostDomainChange);
            }
        }   // SendHostDomainSetting()

        /// <summary>
        /// プロキシ情報設定メソッド
        /// </summary>
        /// <remarks>
        /// <para>変数  ：</para>
        /// <para>i  server       :プロキシサーバー名</para>
        /// <para>i  port         :ポート番号</para>
        /// <para>i  mode         :プロキシ使用状態</para>
        /// <para> -> type mode_UseProxy     :プロキシ経由でインターネット接続する場合</para>
        /// <para> -> type mode_DontUseProxy :プロキシ経由でインターネット接続しない場合</para>
        /// <para>戻り値：</para>
        /// <para>o      :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <param name="server">プロキシサーバー名</param>
        /// <param name="port">ポート番号</param>
        /// <param name="mode">プロキシ使用状態</param>
        /// <param name="adminName">プロキシ管理者</param>
        /// <param name="beAdminName">プロキシ管理者(変更前)</param>
        /// <returns>（成功）0, （失敗）0以外</returns>
        public uint SendProxySetting(string server, int port, ModeProxyState mode, string adminName, string beAdminName)
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendProxySetting);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, server);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, port.ToString());
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ((uint)mode).ToString());
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, adminName);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, beAdminName);

            uint ret = 0;       // 処理結果格納用
            try
            {
                EnterCriticalSection();

                PacketConverter pc = new PacketConverter();

                RequestPacket request = new RequestPacket();
                request.Command = CommandCode.SetProxySetting;
                request.Protocol = Constants.ProtocolCode;

                ProxySettingRequestPacket proxyset = new ProxySettingRequestPacket();
                proxyset.Server = server;
                // port is an int cast to uint, so in an unchecked build a negative port such as -1
                // becomes 4294967295, and in a checked build the cast throws and the catch returns
                // the failure code.
                proxyset.Port = (uint)port;
                proxyset.Mode = (uint)mode;
                proxyset.AdminName = adminName;
                // Both the current and the previous proxy administrator are sent in the same
                // payload.
                proxyset.BeAdminName = beAdminName;

                request.message = pc.ToByteArray(proxyset);

                // 該当処理
                ret = SendRequestPacket(request);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SendProxySetting_Exception);
                ret = 2000000006;    //失敗
            }
            finally
            {
                LeaveCriticalSection();

                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendProxySetting);
            }

            // This method keeps the result in ret and returns it after the finally, where the
            // other methods return from inside the try; the caller sees the same values either
            // way.
            return ret;
        }   // SendProxySetting()

        /// <summary>
        /// ログイン認証情報渡し処理
        /// </summary>
        /// <remarks>
        /// <para>変数  ：</para>
        /// <para>i  username     :ソフトアプライアンス管理者名（保守者。通常は administ）</para>
        /// <para>i  password     :ソフトアプライアンス管理者ユーザーのパスワード</para>
        /// <para>o  domain       :ドメイン情報</para>
        /// <para>戻り値：</para>
        /// <para>o  ret          :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <param name="username">ソフトアプライアンス管理者名</param>
        /// <param name="password">ソフトアプライアンス管理者ユーザーのパスワード</param>
        /// <param name="domain">ドメイン情報</param>
        /// <returns>（成功）0, （失敗）0以外</returns>
        public uint SendLogin(string username, string password, out string domain)
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.Login);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, username);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, ConstPassword);
            // Cleared before anything else, so domain is an empty string on every failure path;
            // the finally logs whatever value it ends up with.
            domain = string.Empty;

            try
            {
                EnterCriticalSection();

                PacketConverter pc = new PacketConverter();

                RequestPacket request = new RequestPacket();
                request.Command = CommandCode.Login;
                request.Protocol = Constants.ProtocolCode;

                LoginRequestPacket login_info = new LoginRequestPacket();
                login_info.UserName = username;
                login_info.Password = password;

                request.message = pc.ToByteArray(login_info);
                ResponsePacket response = new ResponsePacket();
                // The out overload is used because the reply's message carries the login domain as
                // well as the ReturnCode.
                uint ret = SendRequestPacket(request, out response);
                // The message is decoded even when ret is nonzero; if that decode throws, the
                // catch returns the failure code in place of ret and domain stays empty.
                LoginResponsePacket responce_info = (LoginResponsePacket)pc.ToStructure(response.message, typeof(LoginResponsePacket));
                domain = responce_info.LoginUserDomain;

                return (ret);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.Login_Exception);
                return (2000000006);    //失敗
            }
            finally
            {
                LeaveCriticalSection();

                // Logged even on failure, where it is still the empty string set at the start.
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, domain);
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.Login);
            }
        }   // SendLogin

        /// <summary>
        /// プロキシ情報設定問い合わせメソッド
        /// </summary>
        /// <remarks>
        /// <para>変数  ：</para>
        /// <para>i  username     :ユーザー名</para>
        /// <para>i  domain       :ドメイン</para>
        /// <para>o  server       :プロキシサーバー情報</para>
        /// <para>o  port         :ポート番号</para>
        /// <para>戻り値：</para>
        /// <para>o      :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <param name="username">ユーザー名</param>
        /// <param name="domain">ドメイン</param>
        /// <param name="server">登録されているサーバ名</param>
        /// <param name="port">登録されているポート番号</param>
        /// <returns>（成功）0, （失敗）0以外</returns>
        public uint SendProxySettingRequest(string username, string domain, out string server, out string port)
        {
            // Unlike the other methods, no parameters are logged here.
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendProxySettingRequest);

            // Both out values start empty, so a failed request leaves them as empty strings
            // instead of partial data.
            server = string.Empty;
            port = string.Empty;
            try
            {
                EnterCriticalSection();

                PacketConverter pc = new PacketConverter();

                RequestPacket request = new RequestPacket();
                request.Command = CommandCode.GetProxySetting;
                request.Protocol = Constants.ProtocolCode;

                GetProxySettingRequestPacket getproxyinfo = new GetProxySettingRequestPacket();
                getproxyinfo.UserName = username;
                getproxyinfo.Domain = domain;

                request.message = pc.ToByteArray(getproxyinfo);
                ResponsePacket response = new ResponsePacket();
                // The result code is taken from the reply, but the proxy fields are decoded from
                // its message whether or not that code is 0.
                uint ret = SendRequestPacket(request, out response);
                ProxyResponsePacket proxyresponse = (ProxyResponsePacket)pc.ToStructure(response.message, typeof(ProxyResponsePacket));
                server = proxyresponse.ProxyServer;
                // The port comes back as a string from the reply and is handed on without
                // conversion.
                port = proxyresponse.ProxyPort;

                // 該当処理
                return (ret);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SendProxySettingRequest_Exception);
                return (2000000006);    //失敗
            }
            finally
            {
                LeaveCriticalSection();

                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendProxySettingRequest);
            }
        }   // SendProxySettingRequest()

        /// <summary>
        /// バッチ処理実行要求メソッド
        /// </summary>
        /// <remarks>
        /// <para>処理月バッチ起動要求を行います。</para>
        /// <para>変数  ：</para>
        /// <para>i  phase2Flag         :処理月次バッチ（フェーズ2）起動要求 有無</para>
        /// <para>i  proc2Flag          :2次バッチ（処理月次）起動要求 有無</para>
        /// <para>戻り値：</para>
        /// <para>o      :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <returns>（成功）0, （失敗）0以外</returns>
        public uint SendBatchExecute(string phase2Flag, string proc2Flag)
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendBatchExecute);
            // Both flags are written in one Debug call, while the other methods log one parameter
            // per call.
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, phase2Flag, proc2Flag);
            try
            {
                EnterCriticalSection();

                PacketConverter pc = new PacketConverter();

                RequestPacket request = new RequestPacket();
                request.Command = CommandCode.ExecuteBatch;
                request.Protocol = Constants.ProtocolCode;

                BatchExecuteRequestPacket batchRequest = new BatchExecuteRequestPacket();
                batchRequest.Phase2Flag = phase2Flag;
                // The flags are strings and are passed through unchanged.
                batchRequest.Proc2Flag = proc2Flag;

                request.message = pc.ToByteArray(batchRequest);

                return (SendRequestPacket(request));
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SendBatchExecute_Exception);
                return (2000000006);    //失敗
            }
            finally
            {
                LeaveCriticalSection();

                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendBatchExecute);
            }
        }   // SendBatchExecute()

        /// <summary>
        /// アラートメソッド
        /// </summary>
        /// <remarks>
        /// <para>アラート情報要求を行います。</para>
        /// <para>戻り値：</para>
        /// <para>o      :（成功）0, （失敗）0以外</para>
        /// </remarks>
        /// <returns>（成功）0, （失敗）0以外</returns>
        public uint SendAlert()
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.SendAlertRequest);
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, "パラメータなし");
            try
            {
                EnterCriticalSection();

                // No payload is built, so message keeps the RequestPacket default and the request
                // carries only the command and protocol codes.
                RequestPacket request = new RequestPacket();
                request.Command = CommandCode.Alert;
                request.Protocol = Constants.ProtocolCode;

                // The plain overload is used, so only the ReturnCode of the reply is seen by the
                // caller.
                return (SendRequestPacket(request));
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SendAlertRequestRequest_Exception);
                return (2000000006);    //失敗
            }
            finally
            {
                LeaveCriticalSection();

                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.SendAlertRequest);
            }
        }   // SendAlert()
        #endregion P R I V A T E   M E T H O D S

        #region C R I T I C A L   S E C T I O N

        /// <summary>
        /// クリティカルセクション開始処理
        /// </summary>
        private void EnterCriticalSection()
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.EnterCriticalSection);

            try
            {
                // A new handle to the named mutex is opened on every call and stored in the
                // instance's field. The "Global\" prefix makes the name visible across all sessions on the
                // machine, so only one request at a time, from any process, reaches the service.
                // Passing false means the handle does not take ownership when it is created;
                // ownership comes only from WaitOne below.
                _psPipeMutex = new Mutex(false, Constants.MutexNameForPipeClient);
                // WaitOne waits at most 100 ms, so if another request still holds the mutex by
                // then, this request is refused rather than queued.
                if (!_psPipeMutex.WaitOne(100, false))
                {
                    Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugProcess, FileName, (int)PositionNo.PipeMutexTimeout);
                    // The new handle stays in _psPipeMutex with the owned flag still false, so the
                    // caller's finally disposes it without calling ReleaseMutex.
                    throw new ApplianceToolException("Enter Critical Section Failure.");
                }
                // Ownership is recorded only after WaitOne succeeds, so any throw before this
                // point leaves the flag false.
                _psPipeMutexOwned = true;
            }
            catch (AbandonedMutexException)
            {
                // The previous holder ended without releasing the lock. WaitOne has still given
                // it to this thread, so it is released in LeaveCriticalSection like any other.
                _psPipeMutexOwned = true;
            }
            catch (ApplianceToolException)
            {
                // Rethrown unchanged so that the timeout exception above is not wrapped a second
                // time by the general catch.
                throw;
            }
            catch (Exception ex)
            {
                // Other failures, such as being denied access to the named mutex, are wrapped in
                // ApplianceToolException with the original kept as the inner exception.
                throw new ApplianceToolException("Enter Critical Section Failure.", ex);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.EnterCriticalSection);
            }
        }   // EnterCriticalSection()

        /// <summary>
        /// クリティカルセクション終了処理
        /// </summary>
        private void LeaveCriticalSection()
        {
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, FileName, (int)PositionNo.LeaveCriticalSection);

            try
            {
                // Null when no handle is open, as on Dispose after a request has finished, so such
                // a call only writes its log entries.
                if (_psPipeMutex != null)
                {
                    Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugProcess, FileName, (int)PositionNo.PipeMutexRelease);
                    if (_psPipeMutexOwned)
                    {
                        // The flag is cleared before ReleaseMutex, so if the release throws, a
                        // later call disposes the handle left in the field without trying to
                        // release it again.
                        _psPipeMutexOwned = false;
                        _psPipeMutex.ReleaseMutex();
                    }
                    // Each request opens its own handle in EnterCriticalSection, so the handle is
                    // closed and the field cleared here rather than kept for reuse.
                    _psPipeMutex.Dispose();
                    _psPipeMutex = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, because this runs inside the Send methods'
                // finally blocks, where a throw would replace the result the request had already
                // produced.
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (int)PositionNo.LeaveCriticalSection_Exception);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugEnd, FileName, (int)PositionNo.LeaveCriticalSection);
            }
        }   // LeaveCriticalSection()

        #endregion

    }   // class PipeClient
}   // namespace Pelvitia.BackupExec.ApplianceTool.Utilities
