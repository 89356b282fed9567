/*
 * Carries an error's text and an integer kind, and GetNewError is a factory that builds one from a
 * message.
 */
using System.Windows.Forms;
using HDGuardPortal;

namespace HDGuardPortal
{
    public class MyError
    {
        private string errorMessage;
        public string ErrorMessage
        {
            set { errorMessage = value; }
            get { return errorMessage; }
        }

        private int kind;
        public int Kind
        {
            set { kind = value; }
            get { return kind; }
        }

        /// <summary>
        /// Always sets Kind to 1; an instance made with new MyError() keeps Kind 0 and a null
        /// message.
        /// </summary>
        public static MyError GetNewError(string errorText)
        {
            MyError e = new MyError();
            e.Kind = 1;
            e.ErrorMessage = errorText;
            return e;
        }
    }
}
