/*
 * Loads a table of keyed strings, each holding Japanese and English text, from an XML file through
 * DataContractSerializer, and answers lookups from it. LoadResources must run before GetString. It
 * replaces the single static copy that every caller shares, and GetString reads whichever copy was
 * assigned last. Lookups match the key exactly and choose the text by language. They throw when
 * nothing has been loaded or when a key appears more than once.
 */
#region using

using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.IO;

#endregion

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// 文字列リソースデータ
    /// </summary>
    [DataContract(Name = "StringResource", Namespace = "")]
    class StringResource
    {
        /// <summary>
        /// The Order values make the serializer write, and expect, the elements of each
        /// StringResource in the sequence ResourceKey, Japanese, English.
        /// </summary>
        [DataMember(Name = "ResourceKey", Order = 1)]
        public string ResourceKey { get; set; }

        [DataMember(Name = "Japanese", Order = 2)]
        public string Japanese { get; set; }

        [DataMember(Name = "English", Order = 3)]
        public string English { get; set; }
    }   // class StringResource

    /// <summary>
    /// 文字列リソース データ保持リスト
    /// </summary>
    [CollectionDataContract(Name = "StringResources", Namespace = "")]
    class StringResources : List<StringResource>
    {
    }   // class StringResources

    /// <summary>
    /// 外部リソースファイルの内容を保持するクラス
    /// </summary>
    [DataContract(Name = "ExternalResources", Namespace = "")]
    class ExternalResources
    {
        /// <summary>
        /// 外部リソースの文字列データ保持数
        /// </summary>
        public int StringResourceCount { get { return this.StringList.Count; } }

        // メッセージ本体
        [DataMember(Name = "StringResources", Order = 1)]
        public StringResources StringList { get; set; }
    }   // class ExternalResources

    public static class ExternalResourceManager
    {
        /// <summary>
        /// Shared by all callers in the process; it stays null until LoadResources first runs, and
        /// GetString treats null as an error.
        /// </summary>
        private static ExternalResources _externalResources;

        /// <summary>
        /// 文字列リソースのロード処理
        /// </summary>
        /// <param name="resourcePath">リソースファイルパス</param>
        /// <exception cref="ApplianceToolException">ロードに失敗した場合</exception>
        public static void LoadResources(string resourcePath)
        {
            if (_externalResources != null)
            {
                _externalResources = null;
            }

            // An empty list is put in place before the path checks, so after a failed load
            // GetString no longer throws for missing resources and instead returns an empty string
            // for every key.
            _externalResources = new ExternalResources();
            _externalResources.StringList = new StringResources();

            if (string.IsNullOrEmpty(resourcePath))
            {
                throw new ApplianceToolException("External Resource Path is empty.");
            }

            if (!File.Exists(resourcePath))
            {
                throw new ApplianceToolException("External Resource File is not exist.");
            }

            using (XmlReader reader = XmlReader.Create(resourcePath))
            {
                var serializer = new DataContractSerializer(typeof(ExternalResources));
                // The second argument makes the serializer check that the root element is
                // ExternalResources in the empty namespace; any exception from reading or
                // deserializing reaches the caller and leaves the empty list from above in place.
                _externalResources = (ExternalResources)serializer.ReadObject(reader, true);
            }

        }   // LoadResources

        /// <summary>
        /// 指定したキーの値を返す
        /// </summary>
        /// <param name="resourceKey">キー文字列</param>
        /// <param name="type">言語区分</param>
        /// <returns>指定したキーに紐づく文字列</returns>
        /// <exception cref="ApplianceToolException">リソース情報が読み込まれていない、
        /// または指定したキーに対して複数の文字列が存在する場合</exception>
        public static string GetString(string resourceKey, LanguageType type)
        {
            string outString = string.Empty;

            if (_externalResources == null)
            {
                throw new ApplianceToolException("External Resources is not created.");
            }

            // 指定したリソースのキーがあるかどうかを検索する
            var dataList = from stringResource in _externalResources.StringList
                           where stringResource.ResourceKey == resourceKey
                           select stringResource;

            // ToList runs the query once, so the Count checks below see every entry whose key
            // equals resourceKey under an exact, case-sensitive string comparison.
            var list = dataList.ToList();

            if (list.Count == 1)
            {
                // Any LanguageType other than Japanese gets the English text, while a key with no
                // match falls through with the empty string set at the start.
                outString = ((type == LanguageType.Japanese) ? list[0].Japanese : list[0].English);
            }
            else if (list.Count > 1)
            {
                throw new ApplianceToolException("External Resources is invalid. Resource Key is duplicate.");
            }

            return outString;
        }
        // GetString

    }   // class ExternalResourceManager
}   // namespace Pelvitia.BackupExec.ApplianceTool.Utilities
