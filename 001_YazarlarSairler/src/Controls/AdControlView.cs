using Xamarin.Forms;

namespace YazarlarSairler.Controls
{
    /// <summary>
    /// The banner ad's place on every page; AdViewRenderer in the Android head draws it.
    /// </summary>
    public class AdControlView : View
    {
    }
}
