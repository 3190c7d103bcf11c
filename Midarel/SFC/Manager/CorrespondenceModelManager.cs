/*
 * Loads and saves a SystemModelNameCollection as XML through GenericXmlSerializer, using a path
 * that is fixed when the manager is built. The parameterless constructor takes the path from the
 * CorrespondenceModel application setting, and the other constructor uses the path it is given.
 * The parameterless Read and Write pass that stored path to their path overloads. Every call
 * builds a fresh serializer, so nothing is cached between calls.
 */
using System;
using Midarel.SFC.Entity;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    using ReadType = SystemModelNameCollection;

    public class CorrespondenceModelManager
    {
        /// <summary>使用パス名。</summary>
        private readonly string _path;

        /// <summary>初期化します。</summary>
        public CorrespondenceModelManager()
        {
            _path = FileUtility.GetAppSettingPath("CorrespondenceModel");
        }

        public CorrespondenceModelManager(string path)
        {
            _path = path;
        }

        /// <summary>対応機種情報を読み込みます。</summary>
        /// <returns>読み込んだ情報。</returns>
        public ReadType Read()
        {
            return Read(_path);
        }

        /// <summary>対応機種情報を読み込みます。</summary>
        /// <param name="path">ファイルパス。</param>
        /// <returns>読み込んだ情報。</returns>
        public ReadType Read(string path)
        {
            var serializer = new GenericXmlSerializer<ReadType>();
            // A null result from the serializer becomes an InvalidOperationException, so this
            // method never returns null to callers.
            return serializer.ReadObject(path) ?? throw new InvalidOperationException();
        }

        /// <summary>対応機種情報を出力します。</summary>
        /// <param name="collection">対応機種情報。</param>
        public void Write(ReadType collection)
        {
            Write(_path, collection);
        }

        /// <summary>対応機種情報を出力します。</summary>
        /// <param name="path">ファイルパス。</param>
        /// <param name="collection">対応機種情報。</param>
        public void Write(string path, ReadType collection)
        {
            var serializer = new GenericXmlSerializer<ReadType>();
            serializer.WriteObject(path, collection);
        }
    }
}
