/*
 * Event data with an integer Percent and two strings, ProcessInfo and ErrorInfo. Percent starts at
 * zero and both strings start empty, not null.
 */
using System;

namespace LorreRoManager
{
	public class ImportManagerEventArgs : System.EventArgs
	{
        public ImportManagerEventArgs()
        {
        }

        private int _percent;
        /// <summary>
        /// The setter takes any int unchecked, so keeping it within a percentage range is up to the
        /// code that raises the event.
        /// </summary>
        public int Percent
        {
            get { return _percent; }
            set { _percent = value; }
        }

        private string _procInfo = string.Empty;
        public string ProcessInfo
        {
            get { return _procInfo; }
            set { _procInfo = value; }
        }            

        private string _errorInfo = string.Empty;
        public string ErrorInfo
        {
            get { return _errorInfo; }
            set { _errorInfo = value; }
        }
    }
}
