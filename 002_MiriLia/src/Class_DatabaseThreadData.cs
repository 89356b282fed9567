/*
 * Pairs a string identifier with an arbitrary object value. The constructor sets both.
 */
namespace MiriLia {
    internal class Class_DatabaseThreadData {
        internal string _ident;
        internal object _value;

        internal Class_DatabaseThreadData(string inIdent, object inData) {
            _ident = inIdent;
            _value = inData;
        }
    }
}
