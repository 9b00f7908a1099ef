// STAND-IN: not the appliance's configuration service (a Windows service that is not rebuilt).
// It serves Constants.PipeName with the library's packet types so that the site and the tests can
// run on a development machine. It changes nothing on this machine: accounts and the proxy live in
// memory, and network, DNS, domain, date-time and reboot requests are only checked and printed.
//
// Usage: mono ApplianceService.exe USER PASSWORD [ALERT [BATCH1 [BATCH2 [BATCH3]]]]

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.ApplianceService
{
    /// <summary>
    /// 設定サービスの代替（スタンドイン）
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// ログオン失敗（Windows の ERROR_LOGON_FAILURE）
        /// </summary>
        private const uint LogonFailure = 1326;

        /// <summary>
        /// 各コマンドの要求パケットの型（Alert は本体なし）
        /// </summary>
        private static readonly Dictionary<CommandCode, Type> Bodies = new Dictionary<CommandCode, Type>
        {
            { CommandCode.SetDNSSetting, typeof(DNSSettingRequestPacket) },
            { CommandCode.GoReboot, typeof(RebootRequestPacket) },
            { CommandCode.ChangePassword, typeof(PasswordRequestPacket) },
            { CommandCode.SetNetworkSetting, typeof(NetworkSettingRequestPacket) },
            { CommandCode.SetDateTimeSetting, typeof(DateTimeSettingRequestPacket) },
            { CommandCode.ChangeNamePasswordSetting, typeof(NamePasswordSettingRequestPacket) },
            { CommandCode.ChangeHostDomainSetting, typeof(HostDomainSettingRequestPacket) },
            { CommandCode.SetProxySetting, typeof(ProxySettingRequestPacket) },
            { CommandCode.GetProxySetting, typeof(GetProxySettingRequestPacket) },
            { CommandCode.Login, typeof(LoginRequestPacket) },
            { CommandCode.ExecuteBatch, typeof(BatchExecuteRequestPacket) },
        };

        private static readonly PacketConverter Converter = new PacketConverter();
        private static string _userName;
        private static string _password;
        private static uint _alert;
        private static string[] _batchFiles;
        private static ProxySettingRequestPacket _proxy;

        private static void Main(string[] args)
        {
            _userName = args[0];
            _password = args[1];
            _alert = args.Length > 2 ? uint.Parse(args[2]) : 0;
            _batchFiles = args.Skip(3).ToArray();

            byte[] buffer = new byte[Marshal.SizeOf(typeof(RequestPacket))];
            using (NamedPipeServerStream pipe = new NamedPipeServerStream(Constants.PipeName, PipeDirection.InOut, 1))
            {
                Print("ApplianceService (stand-in) listening on pipe " + Constants.PipeName);
                while (true)
                {
                    pipe.WaitForConnection();
                    try
                    {
                        // One request, one reply, until the client closes.
                        while (ReadRequest(pipe, buffer))
                        {
                            byte[] reply = Converter.ToByteArray(Answer((RequestPacket)Converter.ToStructure(buffer, typeof(RequestPacket))));
                            pipe.Write(reply, 0, reply.Length);
                            pipe.Flush();
                        }
                    }
                    catch (IOException)
                    {
                    }
                    pipe.Disconnect();
                }
            }
        }

        /// <summary>
        /// 要求パケット1つ分を読み込む（クライアントが閉じたら false）
        /// </summary>
        private static bool ReadRequest(Stream pipe, byte[] buffer)
        {
            int read = 0;
            int count;
            while (read < buffer.Length && (count = pipe.Read(buffer, read, buffer.Length - read)) > 0)
            {
                read += count;
            }
            return read == buffer.Length;
        }

        /// <summary>
        /// 要求を解読して処理し、1行出力して応答パケットを返す
        /// </summary>
        private static ResponsePacket Answer(RequestPacket request)
        {
            ResponsePacket response = new ResponsePacket();
            response.message = new byte[Marshal.SizeOf(typeof(LoginResponsePacket))];
            Type type;
            object body = Bodies.TryGetValue(request.Command, out type) ? Converter.ToStructure(request.message, type) : null;
            response.ReturnCode = Handle(request.Command, body, ref response.message);

            string fields = body == null ? string.Empty : string.Concat(type.GetFields().Select(f =>
                " " + f.Name + "=" + (f.Name.Contains("Password") ? "[password]" : f.GetValue(body))));
            Print(request.Command + fields + " -> " + response.ReturnCode);
            return response;
        }

        private static uint Handle(CommandCode command, object body, ref byte[] message)
        {
            switch (command)
            {
                case CommandCode.Login:
                    LoginRequestPacket login = (LoginRequestPacket)body;
                    if (login.UserName != _userName || login.Password != _password)
                    {
                        return LogonFailure;
                    }
                    LoginResponsePacket domain = new LoginResponsePacket();
                    domain.LoginUserDomain = Environment.UserDomainName;
                    message = Converter.ToByteArray(domain);
                    return 0;

                case CommandCode.ChangePassword:
                    PasswordRequestPacket password = (PasswordRequestPacket)body;
                    if (password.UserName != _userName)
                    {
                        return (uint)ResultCode.PASSWORD_WRITE_E_USERNAME_INVALIDE;
                    }
                    if (password.Password == string.Empty)
                    {
                        return (uint)ResultCode.PASSWORD_WRITE_E_INVALIDPASSWORD;
                    }
                    _password = password.Password;
                    return 0;

                case CommandCode.ChangeNamePasswordSetting:
                    NamePasswordSettingRequestPacket account = (NamePasswordSettingRequestPacket)body;
                    if (account.UserName == string.Empty || account.OldUserName != _userName)
                    {
                        return (uint)ResultCode.PASSWORD_WRITE_E_USERNAME_INVALIDE;
                    }
                    if (account.Password == string.Empty)
                    {
                        return (uint)ResultCode.PASSWORD_WRITE_E_INVALIDPASSWORD;
                    }
                    _userName = account.UserName;
                    _password = account.Password;
                    return 0;

                case CommandCode.SetProxySetting:
                    _proxy = (ProxySettingRequestPacket)body;
                    return 0;

                case CommandCode.GetProxySetting:
                    bool useProxy = _proxy.Mode == (uint)PipeClient.ModeProxyState.UseProxy;
                    ProxyResponsePacket proxy = new ProxyResponsePacket();
                    proxy.ProxyServer = useProxy ? _proxy.Server : string.Empty;
                    proxy.ProxyPort = useProxy ? _proxy.Port.ToString() : string.Empty;
                    message = Converter.ToByteArray(proxy);
                    return 0;

                case CommandCode.ExecuteBatch:
                    return BatchManager.ExecuteBatch(_batchFiles);

                case CommandCode.Alert:
                    return _alert;

                case CommandCode.SetNetworkSetting:
                    NetworkSettingRequestPacket network = (NetworkSettingRequestPacket)body;
                    return !IsAddressList(network.IPAddress) ? (uint)ResultCode.BKA_NIC_ERROR_INVALID_IP_ADDRESS
                        : !IsAddressList(network.SubnetMask) ? (uint)ResultCode.BKA_NIC_ERROR_INVALID_SUBNET_MASK
                        : !IsAddressList(network.GateWay) ? (uint)ResultCode.BKA_NIC_ERROR_INVALID_GATEWAY
                        : 0;

                case CommandCode.SetDNSSetting:
                    DNSSettingRequestPacket dns = (DNSSettingRequestPacket)body;
                    return !IsAddressList(dns.IPAddress) || !IsAddressList(dns.WINSAddress) ? (uint)ResultCode.ERROR_INVALID_IP
                        : !IsAddressList(dns.FirstNicGateway) ? (uint)ResultCode.ERROR_INVALID_GATEWAY
                        : 0;

                case CommandCode.SetDateTimeSetting:
                    return IsAddressList(((DateTimeSettingRequestPacket)body).IPAddress) ? 0 : (uint)ResultCode.ERROR_INVALID_IP;

                default:    // ChangeHostDomainSetting, GoReboot: printed only
                    return 0;
            }
        }

        /// <summary>
        /// カンマ区切りの各項目が IPv4 アドレスか（空と "Auto" は自動）
        /// </summary>
        private static bool IsAddressList(string value)
        {
            IPAddress address;
            return value.Split(',').All(a => a == string.Empty || a == "Auto"
                || (a.Split('.').Length == 4 && IPAddress.TryParse(a, out address) && address.AddressFamily == AddressFamily.InterNetwork));
        }

        /// <summary>
        /// 1行出力する（出力先がファイルでもすぐ読めるように毎行フラッシュ）
        /// </summary>
        private static void Print(string line)
        {
            Console.WriteLine(line);
            Console.Out.Flush();
        }
    }
}
