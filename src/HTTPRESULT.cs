/*
 * Carries one API reply in plain get/set properties with no checks. MainWindow.Install accepts it
 * only when code is 200 and data is not null, and otherwise shows msg.
 */
namespace Installer
{
    /// <summary>
    /// 接口返回结果：code 200 为成功，-1 为无应答
    /// </summary>
    public class HTTPRESULT
    {
        private int _code;

        public int code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _msg;

        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private APPDETAIL _data;

        public APPDETAIL data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
