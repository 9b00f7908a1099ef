/*
 * Writes the parameter files that batch scripts read, then runs those scripts one after another
 * and reports the outcome as a number. CreateBatchParameterFile writes three shift_jis text files
 * from its arguments. ExecuteBatch sets the process working directory and passes each non-empty
 * path to ProcessStart, which runs it without a window and waits for its exit code. Each public
 * method logs a start entry, its arguments and an end entry, tagging each entry with a PositionNo
 * value. On an exception inside its try block, each logs the error and returns a failure value
 * instead of throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    public class BatchManager
    {
        #region ログファイル用定数
        // ソースファイル名
        private const String FileName = "BatchManager.cs";

        // 位置番号
        private enum PositionNo
        {
            // createBatchParameterFile
            CreateBatchParameterFile = 10,                       //createBatchParameterFile
            CreateParameterFile_End = 11,                        //createBatchParameterFile
            CreateParameterFile_Exception = 12,                  //createBatchParameterFile

            //executeBatch
            ExecuteBatch = 20,                                  //executeBatch
            ExecuteBatch_End = 21,                              //executeBatch
            ExecuteBatch_Exception = 22,                        //executeBatch

            //processStart
            ProcessStart = 30,                                    //processStart
            ProcessStart_End = 31,                                //processStart
            ProcessStart_Exception = 32,                          //processStart

            //executeBatchAlert
            ExecuteBatchAlert = 40,                               //executeBatchAlert
            ExecuteBatchAlert_End = 41,                           //executeBatchAlert
            ExecuteBatchAlert_Exception = 42,                     //executeBatchAlert
        }
        #endregion

        #region リターンコード用定数
        // Batchファイル格納ディレクトリ
        private const string BatchDir = @"C:\inetpub\wwwroot\ApplianceWeb\Bat";
        // 正常終了
        private const int ResultSuccess = 0;
        // Information
        private const int ResultInformation = 1;
        // Warning
        private const int ResultWarning = 2;
        // Error
        private const int ResultError = 3;
        #endregion

        /// <summary>
        ///  パラメータファイルを作成する
        /// </summary>
        /// <param Name="filenames">ファイル名の配列(管理ユーザー情報,登録ユーザー,ステータス)</param>
        /// <param Name="adminuser">管理ユーザー</param>
        /// <param Name="adminpwd">管理ユーザーのパスワード</param>
        /// <param Name="subuser">登録ユーザー</param>
        /// <param Name="subpwd">登録ユーザーのパスワード</param>
        /// <param Name="hostDomain">ホストドメイン名</param>
        /// <param Name="status">ステータス</param>
        /// <returns></returns>
        public static Boolean CreateBatchParameterFile(String[] filenames, String adminuser, String adminpwd, String subuser, String subpwd, String hostDomain, String status)
        {
            #region デバッグ開始ログ
            Logger.Debug(Logger.LogMode.Detail,
                         Logger.FormatDebugStart,
                         FileName, (Int32)PositionNo.CreateBatchParameterFile);
            #endregion
            #region デバッグ引数ログ
            // This argument logging runs outside the try block, so a null filenames array throws
            // to the caller instead of producing a false result.
            foreach (String filename in filenames)
            {
                Logger.Debug(Logger.LogMode.Detail,
                             Logger.FormatDebugParameter,
                             filename);
            }

            Logger.Debug(Logger.LogMode.Detail,
                         Logger.FormatDebugParameter,
                         adminuser);
            // Only the length of the password is logged, never its text; a null adminpwd throws
            // here, before the try block.
            Logger.Debug(Logger.LogMode.Detail,
                         Logger.FormatDebugParameter,
                         String.Format("Length={0}", adminpwd.Length));
            Logger.Debug(Logger.LogMode.Detail,
                         Logger.FormatDebugParameter,
                         subuser);
            Logger.Debug(Logger.LogMode.Detail,
                         Logger.FormatDebugParameter,
                         status);
            Logger.Debug(Logger.LogMode.Detail,
                         Logger.FormatDebugParameter,
                         hostDomain);

            #endregion

            // Records which write was in progress so the error log can show which file failed. It
            // is 0 before the first write, for example if the encoding lookup throws. It is then
            // 13, 14 and 15 for the first, second and third file, computed as
            // CreateParameterFile_Exception (12) plus 1 to 3.
            PositionNo position = 0;
            try
            {
                Encoding encodWinJp = Encoding.GetEncoding("shift_jis");
                position = PositionNo.CreateParameterFile_Exception + 1;
                // filenames needs at least three entries: index 0 gets the admin user, password
                // and host domain on separate lines, index 1 the registered user and index 2 the
                // status. WriteAllLines replaces any existing file, and a shorter array throws
                // IndexOutOfRangeException, which is caught below.
                File.WriteAllLines(filenames[0], new[] { adminuser, adminpwd, hostDomain }, encodWinJp);
                position = PositionNo.CreateParameterFile_Exception + 2;
                File.WriteAllLines(filenames[1], new[] { subuser }, encodWinJp);
                position = PositionNo.CreateParameterFile_Exception + 3;
                File.WriteAllLines(filenames[2], new[] { status }, encodWinJp);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, position);
                // Any failure yields false, including one on the second or third write; files
                // already written by then are left in place.
                return false;
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Detail,
                             Logger.FormatDebugEnd,
                             FileName, (Int32)PositionNo.CreateParameterFile_End);
            }
        }

        /// <summary>
        ///  バッチを実行する
        /// </summary>
        /// <param Name="batchfiles">バッチファイル名の配列</param>
        /// <returns>リターンコード</returns>
        public static UInt32 ExecuteBatch(String[] batchfiles)
        {
            #region デバッグ開始ログ
            Logger.Debug(Logger.LogMode.Detail,
                         Logger.FormatDebugStart,
                         FileName, (Int32)PositionNo.ExecuteBatch);
            #endregion
            #region デバッグ引数ログ
            // A null batchfiles array throws here, outside the try block.
            foreach (String batchfile in batchfiles)
            {
                Logger.Debug(Logger.LogMode.Detail,
                             Logger.FormatDebugParameter,
                             batchfile);
            }
            #endregion

            try
            {
                // The working directory starts as BatchDir and is replaced by the directory of the
                // first non-null, non-empty entry; for example ["", @"D:\x\a.bat"] gives D:\x. A
                // bare file name with no directory part yields an empty string, which makes
                // SetCurrentDirectory throw and leads to the exception code below.
                String WorkDirectoryPath = BatchDir;
                foreach (String batchfile in batchfiles)
                {
                    if (!String.IsNullOrEmpty(batchfile))
                    {
                        WorkDirectoryPath = Path.GetDirectoryName(batchfile);
                        break;
                    }

                }

                // This sets the current directory of the whole process, so relative paths used
                // afterwards by the batches or by other code in the process resolve against it.
                Directory.SetCurrentDirectory(WorkDirectoryPath);

                //バッチの実行
                for (UInt32 i = 0; i < batchfiles.Length; i++)
                {
                    if (batchfiles[i] != null && 0 < batchfiles[i].Length)
                    {
                        // 起動できなかったバッチ(-1)もエラーとする
                        Int32 exitCode = ProcessStart(batchfiles[i]);
                        // Exit codes 0, 1 and 2 count as success. A negative code, including -1
                        // when ProcessStart failed, or a code of 3 and above stops the loop, and
                        // later batches never run.
                        if (exitCode < ResultSuccess || ResultError <= exitCode)
                        {
                            // Returns the 1-based position of the failing entry, and skipped empty
                            // entries still count; for [a, "", c] where c exits with 3, the result
                            // is 3.
                            return i + 1;
                        }
                    }
                }
                // Also reached for an empty array or one whose entries are all null or empty.
                return (UInt32)ResultSuccess;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (Int32)PositionNo.ExecuteBatch_Exception);

                // Returned when anything in the try block throws, such as an invalid working
                // directory; it lies far above any position the loop returns.
                return 2000000006u;
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Detail,
                             Logger.FormatDebugEnd,
                             FileName, (Int32)PositionNo.ExecuteBatch_End);
            }
        }

        /// <summary>
        ///  プロセスを開始する
        /// </summary>
        /// <param Name="filename">バッチファイル</param>
        /// <returns>戻り値</returns>
        public static Int32 ProcessStart(String filename)
        {
            #region デバッグ開始ログ
            Logger.Debug(Logger.LogMode.Detail,
                         Logger.FormatDebugStart,
                         FileName, (Int32)PositionNo.ProcessStart);
            #endregion
            #region デバッグ引数ログ
            Logger.Debug(Logger.LogMode.Detail,
                         Logger.FormatDebugParameter,
                         filename);
            #endregion

            try
            {
                ProcessStartInfo psInfo = new ProcessStartInfo();
                psInfo.FileName = filename;
                // With UseShellExecute false the file is started directly rather than through the
                // shell, and CreateNoWindow keeps a console window from appearing.
                psInfo.UseShellExecute = false;
                psInfo.CreateNoWindow = true;

                using (Process p = Process.Start(psInfo))
                {
                    // Waits with no timeout, so a batch that never exits blocks the caller and,
                    // through ExecuteBatch, every batch after it.
                    p.WaitForExit();


                    return p.ExitCode;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Detail, ex, Logger.FormatDebugException, FileName, (Int32)PositionNo.ProcessStart_Exception);
                // Covers a file that could not be started or waited on; ExecuteBatch treats any
                // negative value as an error.
                return -1;
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Detail,
                             Logger.FormatDebugEnd,
                             FileName, (Int32)PositionNo.ProcessStart_End);
            }
        }
    }
}
