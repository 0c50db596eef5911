// Stand-in for the NGUI UI kit's UICheckbox: a check state, optionally one of a radio group under
// radioButtonRoot; each change sends OnActivate(bool) to its own object. No renderer here.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    public bool startsChecked = true;
    public Transform radioButtonRoot;
    bool mChecked;

    public bool isChecked
    {
        get { return mChecked; }
        set { Set(value); }
    }

    void Start()
    {
        // Applies startsChecked and reports it, whatever the state before.
        mChecked = !startsChecked;
        Set(startsChecked);
    }

    // A radio checkbox only gets checked by a click; a plain one toggles.
    public void OnClick()
    {
        Set(radioButtonRoot != null || !mChecked);
    }

    void Set(bool state)
    {
        if (mChecked == state)
        {
            return;
        }
        if (state && radioButtonRoot != null)
        {
            foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>())
            {
                if (other != this)
                {
                    other.Set(false);
                }
            }
        }
        mChecked = state;
        gameObject.SendMessage("OnActivate", state);
    }
}
