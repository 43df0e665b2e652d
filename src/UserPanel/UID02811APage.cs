/*
 * Hands each request to a UID02811AUI controller: OnInit gives it the HTTP context and runs
 * Process, and Render lets it alone write the page's output.
 */
using System;
using System.Web.UI;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// UID02811A.aspx: runs the screen's controller for each request
    /// </summary>
    public class UID02811APage : Page
    {
        UID02811AUI _UID02811AUI = new UID02811AUI();

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            _UID02811AUI.OnInit(Context);
            _UID02811AUI.Process();
        }

        protected override void Render(HtmlTextWriter objTextWriter)
        {
            _UID02811AUI.Render(objTextWriter);
        }
    }
}
