/*
 * Base dialog widget whose Awake calls AdaptView, whose Start does nothing, and whose SetTitle
 * writes the title label.
 */
using UnityEngine;

public class DialogBaseWidget : AbstractWidget 
{
    public UISprite background;
	public UILabel labelTitle;
    
    public override void Start()
    {
		
    }
	
	void Awake()
	{
		AdaptView();
	}
	
	public void SetTitle(string title)
	{
		labelTitle.text = title;
	}
}
