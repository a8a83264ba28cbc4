/*
 * Hosts an embedded WebBrowser in a topmost form that shows itself once a page finishes loading.
 * Navigate can first load a placeholder page and pump messages until the form is activated, and
 * only then go to the real address. The window title follows each navigated URL, and reaching a
 * URL that contains "goodbye" marks the session closed. The browser control is disposed when the
 * form closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Sage.Pastel.Partner.Shared
{
    public partial class WebBrowserForm : BaseForm
    {
        string _loadingHtml = string.Empty;
        string _startingAddress = string.Empty;
        bool _loading = false;
        string[] _literals;
        string _startupHtml = "about:blank";
        bool _shown = false;
        bool _sessionClosed = false;

        public string LoadingHtml
        {
            get {return _loadingHtml;}
            set { _loadingHtml = value; }
        }

        public string StartingAddress
        {
            get { return _startingAddress; }
            set { _startingAddress = value; }
        }

        public string[] Literals
        {
            get { return _literals; }
            set { _literals = value; }
        }

        public WebBrowserForm()
        {
            InitializeComponent();
        }
        private void WebBrowserForm_Load(object sender, EventArgs e)
        {


        }

        private void WebBrowserForm_Activated(object sender, EventArgs e)
        {
            _shown = true;
        }

        private void webBrowser1_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The wait relies on a chain of handlers: the placeholder page completing calls Show,
        /// showing activates the form, and Activated sets _shown, which ends the DoEvents loop. If
        /// the form is never activated, the loop keeps spinning. A null loadingHtml is not equal to
        /// string.Empty, so it also takes the placeholder path.
        /// </summary>
        public void Navigate(string address, string loadingHtml)
        {
            if (loadingHtml != string.Empty)
            {//load this open form
                _loading = true;
                this.webBrowser1.Navigate(loadingHtml);
                while (!_shown) { Application.DoEvents(); }; //wait until shown
                _loading = false;

                //now navigate to the target address
                this.webBrowser1.Navigate(address);
            }
            else
            {
                _loading = false;
                this.webBrowser1.Navigate(address);
            }

        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (!this.Visible)
            {
                this.Show();
            }
        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
        }

        private void WebBrowserForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.webBrowser1.Dispose();
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            string address = e.Url.ToString();
            this.Text = address;
            // The match ignores case because of ToLower, so "GoodBye" also counts. Nothing in the
            // form resets _sessionClosed once it is set.
            if (address.ToLower().Contains("goodbye"))
            {
                _sessionClosed = true;

                
            };
        }



    }
}
