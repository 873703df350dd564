/*
 * Holds one application version record as plain text and integer properties. Each property reads
 * and writes its private field with no checks or conversion. Nulls, empty strings and any integer
 * are kept exactly as assigned.
 */
namespace Installer
{
    public class APPDETAIL
    {
        /// <summary>
        /// Creation and update times are kept as raw strings; nothing here parses or validates
        /// their format.
        /// </summary>
        private string _createTime;

        public string createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        private string _downloadPath;

        public string downloadPath
        {
            get { return _downloadPath; }
            set { _downloadPath = value; }
        }
        /// <summary>
        /// Integer fields default to 0 until set, so an unset value cannot be told apart from an
        /// explicit 0.
        /// </summary>
        private int _forceUpdate;

        public int forceUpdate
        {
            get { return _forceUpdate; }
            set { _forceUpdate = value; }
        }
        private string _id;

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Stored as given; this class never computes or checks the hash text against any file.
        /// </summary>
        private string _platMd5;

        public string platMd5
        {
            get { return _platMd5; }
            set { _platMd5 = value; }
        }
        private string _platform;

        public string platform
        {
            get { return _platform; }
            set { _platform = value; }
        }
        private string _remarks;

        public string remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }
        private string _searchParam;

        public string searchParam
        {
            get { return _searchParam; }
            set { _searchParam = value; }
        }
        private int _tenantId;

        public int tenantId
        {
            get { return _tenantId; }
            set { _tenantId = value; }
        }
        private int _type;

        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _updateDate;

        public string updateDate
        {
            get { return _updateDate; }
            set { _updateDate = value; }
        }
        private int _useVersion;

        public int useVersion
        {
            get { return _useVersion; }
            set { _useVersion = value; }
        }
        private string _version;

        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// Integer counterpart to the string version; the two are independent fields and nothing
        /// keeps them in step.
        /// </summary>
        private int _versionCode;

        public int versionCode
        {
            get { return _versionCode; }
            set { _versionCode = value; }
        }
    }
}
