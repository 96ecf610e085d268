/*
 * Builds a plain-text report of an exception and each inner exception beneath it, with one
 * numbered block per level, for writing to a log.
 */
using System;
using System.Net.NetworkInformation;
using System.ServiceModel;

namespace SysaVik.Helpers
{
    public static class ErrorHelper
    {
        public static string TratarError(Exception ex)
        {
            string msjLog = "\r\n\r\n\r\n";
            // Numbers each block header: the outer exception is [0], its first inner exception is
            // [1], and so on.
            int cnt = 0;
            msjLog += "Error en elverel \r\n";
            while (ex != null)
            {
                msjLog += "\r\n\r\n\r\n";
                msjLog += string.Format("||[{0}]------------------------------------------------------------------||\r\n", cnt);
                if (ex.Message != null)
                {
                    msjLog += ex.Message + "\r\n";
                }
                else
                {
                    msjLog += "|| Mensaje no encontrado\r\n";
                }
                msjLog += "||---------------------------------------------------------------------||\r\n";

                // ToString already includes nested inner exceptions, so deeper blocks repeat text
                // from the blocks above.
                msjLog += ex.ToString() + "\r\n";

                msjLog += "||---------------------------------------------------------------------||\r\n";
                // This is the stack where TratarError was called, not where the exception was
                // thrown, so every block shows the same stack.
                msjLog += "Call Stack : " + Environment.StackTrace + "\r\n";

                msjLog += "||---------------------------------------------------------------------||\r\n";
                msjLog += "||---------------------------------------------------------------------||\r\n";

                // Si existe una excepcion mas interna esa excepcion tambien loguear, esto sirve por ejemplo para las excepciones de EF.
                ex = ex.InnerException;
                cnt++;
            }
            return msjLog;
        }
    }
}
