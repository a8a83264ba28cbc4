/*
 * A PostSharp aspect that shows the full exception text, including the stack trace, in a message
 * box titled "Oops!".
 */
using System;
using System.Windows.Forms;
using PostSharp.Aspects;

namespace CashbookImport.Exceptions
{
    [Serializable]
    public class GlobalExceptionAttribute : OnExceptionAspect
    {
        public override void OnException(MethodExecutionArgs args)
        {
            MessageBox.Show(args.Exception.ToString(), @"Oops!");
        }
    }

}
