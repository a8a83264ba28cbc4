/*
 * Declares a browser form contract with a start address, literal strings and a positioned show
 * call.
 */
namespace Sage.Pastel.Partner.Shared
{
   public interface IWebBrowser
   {
      string StartingAddress { get; set; }
      string[] Literals { get; set; }
      void ShowWebBrowserForm(int Top, int Left, int width, int height, string StartingAddress, string LoadingHtml);
   }
}
