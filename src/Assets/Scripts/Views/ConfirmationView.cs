/*
 * A reusable yes/no dialog: the caller sets the prompt and two callbacks with Define and then
 * activates the object. Whichever button handler fires runs its own callback, clears both
 * callbacks and hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfirmationView : SingletonMB<ConfirmationView>
{
    public Text m_Description;

    private System.Action m_ConfirmCallback;
    private System.Action m_CancelCallback;

    public void Define(string _Description, System.Action _ConfirmCallback, System.Action _CancelCallback)
    {
        m_Description.text = _Description;
        m_ConfirmCallback = _ConfirmCallback;
        m_CancelCallback = _CancelCallback;
    }

    public void OnConfirm()
    {
        if (m_ConfirmCallback != null)
            m_ConfirmCallback();

        // Both callbacks are dropped so that a later click cannot run an action left over from an
        // earlier prompt.
        m_ConfirmCallback = null;
        m_CancelCallback = null;
        gameObject.SetActive(false);
    }

    public void OnCancel()
    {
        if (m_CancelCallback != null)
            m_CancelCallback();

        m_ConfirmCallback = null;
        m_CancelCallback = null;
        gameObject.SetActive(false);
    }
}
