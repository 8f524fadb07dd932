/*
 * Shows balloon tips, with sound on and timeout 10 by default, and message boxes, one returning a
 * DialogResult.
 */
using WelteTix.Enums;

namespace WelteTix.Services
{
    public interface IUIService
    {
        void ShowBalloonTip(string title, string text, int icon, bool doNotPlaySound=false, int timeout=10);
        void ShowMessage(string msg);
        DialogResult ShowMessage(string msg, string title, MessageBoxButtons buttons);
    }
}
