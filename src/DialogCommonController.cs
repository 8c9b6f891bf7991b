/*
 * Controls the common dialog. Awake wires the view's confirm, cancel and close buttons, and the
 * close button shares the cancel handler. Confirm only runs the caller's extra delegate and leaves
 * the dialog open. Cancel, _Close and CloseWithoutDoAnything re-enable the level view and then
 * close the dialog, either animated or at once depending on the view's scale setting.
 */
using UnityEngine;

public class DialogCommonController : AbstractController 
{
    private DialogCommonView dialogCommonView;
    
    private void Awake()
    {
        dialogCommonView = GetComponent<DialogCommonView>();
        dialogCommonView.delConfirm = new UIEventListener.VoidDelegate(Confirm);
        dialogCommonView.delCancel = new UIEventListener.VoidDelegate(Cancel);
        dialogCommonView.delClose = new UIEventListener.VoidDelegate(Cancel);
		
		DisableLevelView();
    }
    
    private void Confirm(GameObject button)
    {
		if(dialogCommonView.delConfirmAdditional != null)
		{
			dialogCommonView.delConfirmAdditional.Invoke(button);
		}
    }
    
    private void Cancel(GameObject button)
    {
		if(dialogCommonView.delCancelAdditional != null)
		{
			dialogCommonView.delCancelAdditional.Invoke(button);
		}
		
		EnableLevelView();
        Close();
    }
	
	private void CloseWithoutDoAnything(GameObject button)
    {
		EnableLevelView();
        Close();
    }
	
	public void _Close()
    {
		EnableLevelView();
        Close();
    }
    
    private void Close()
    {
		if(dialogCommonView.ScaleAble)
		{
			dialogCommonView.MoveOut();
			// Waits out the 0.2 second exit animation before removing the dialog.
			Invoke("CloseInvoke", 0.2f);
		}
		else
		{
			CloseInvoke();
		}
    }
	protected void CloseInvoke()
	{
		Remove();
	}

	public override void Back (GameObject button)
	{
		// Goes through delClose, which Awake set to Cancel, so the back key also runs the caller's
		// cancel delegate.
		dialogCommonView.delClose(button);
	}

	public void SetDepth(int depth)
    {
        // Raising the panel depth places this dialog above panels with a lower depth.
        UIPanel tranPanel = gameObject.GetComponent<UIPanel>();
        tranPanel.depth = depth;
    }
}
