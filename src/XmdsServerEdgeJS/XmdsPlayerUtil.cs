/*
 * Keeps one shared XmdsPlayerUtil that is created on first request and can be swapped by callers.
 */
using System.Web;
using CommonAI;

namespace XmdsServerEdgeJS
{
    public partial class XmdsPlayerUtil
    {
        static XmdsPlayerUtil _instance;

        public static XmdsPlayerUtil instance()
        {
            if (_instance == null)
            {
                _instance = new XmdsPlayerUtil();
            }

            return _instance;
        }
        /// <summary>
        /// Passing null makes the next instance() call build a new object.
        /// </summary>
        public static void instance(XmdsPlayerUtil value)
        {
            _instance = value;
        }
    }
}
