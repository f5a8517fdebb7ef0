// Stand-in for the third-party UI-controller asset: a controller shows and hides its own object,
// and the examples' base class adds nothing to it.
namespace JalbeTix.UIController
{
    public class UIController : UnityEngine.MonoBehaviour
    {
        public virtual void Show()
        {
            gameObject.SetActive(true);
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}

namespace JalbeTix.UIControllerExamples
{
    using JalbeTix.UIController;

    public class UIControllerExample : UIController
    {
    }
}
