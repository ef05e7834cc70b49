using System;

namespace TorsaNor.Sys
{
    /// <summary>
    /// Exception that carries an abort message in its own field. AbortMessage returns the text
    /// passed to the constructor.
    /// </summary>
    public class ExceptionAbort : Exception
    {
        string message;

        /// <summary>
        /// ¬озбуждает ошибку PTOp приложени€
        /// </summary>
        public ExceptionAbort(string msg)
        {
            message = msg;
        }


        /// <summary>
        /// —ообщение об ошибке
        /// </summary>
        public string AbortMessage
        {
            get { return message; }
        }

    }
}
