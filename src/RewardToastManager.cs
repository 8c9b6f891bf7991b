/*
 * Shows a reward popup. Callers fill the static toastItem list with reItem entries, then call
 * RewardToast, which loads the prefab under a parent panel and runs Init. CreateItem lays the
 * queued items out in a row around the centre and creates a RewardItem with an icon from
 * GetSpriteName for each one. It then clears the queue, so the next popup starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class RewardToastManager : MonoBehaviour {
	
	static public string[] IconName = {
		"IconCoin",
		"IconN2O",
		"rewardAll",
	};

    /// <summary>
    /// The queue is shared by all instances and drained by CreateItem, so fill it before each
    /// popup.
    /// </summary>
    static public List<reItem> toastItem = new List<reItem>();
    [Header("奇数位置")]
	public float x_Odd_Num;
    [Header("偶数位置")]
    public float x_Even_Num;
    public float y_num;
	
	void OnEnable()
	{
		 
		AudioManager.instance.PlayGetGoods();
	}
    public void Init()
    {
        CreateItem();
    }
    public void CreateItem()
    {
        Vector3 createpos = Vector3.zero;
        if(toastItem == null || toastItem.Count <=0)
        {
            return;
        }
        // With an odd count, item 0 sits at x=0 and the rest alternate left and right; e.g. 3
        // items with x_Odd_Num 100 give x values 0, -100 and 100.
        if (toastItem.Count % 2 == 1)
        {
            for(int i = 0; i < toastItem.Count; i++)
            {
                if(i == 0)
                {
                    createpos = new Vector3(0, y_num, 0);
                }
                else if(i%2 ==1)
                {
                    createpos = new Vector3(-1 * ((i+1)/2) * x_Odd_Num, y_num, 0);
                }
                else
                {
                    createpos = new Vector3((i / 2) * x_Odd_Num, y_num, 0);
                }
                RewardItem.Create(gameObject, createpos, toastItem[i].count, GetSpriteName(toastItem[i].type, toastItem[i].carid));
            }
        }
        else
        {
            // With an even count, even indices go left and odd ones go right; e.g. 4 items with
            // x_Even_Num 50 give x values -50, 50, -150 and 150.
            for (int i = 0; i < toastItem.Count; i++)
            {
                if(i%2 ==1)
                {
                    createpos = new Vector3((i) * x_Even_Num, y_num, 0);
                    

                }
                else
                {
                    createpos = new Vector3(-(i+1) * x_Even_Num, y_num, 0);                    
                }
                RewardItem.Create(gameObject, createpos, toastItem[i].count, GetSpriteName(toastItem[i].type, toastItem[i].carid));
            }
        }
        toastItem.Clear();
    }

    public string GetSpriteName(rewardType ty,int _carid)
    {
        switch (ty)
        {
            case rewardType.Coin:
                return IconName[0];
            case rewardType.EXPCoin:
                return IconName[1];
            case rewardType.Car:
                // Car rewards use that car's sprite when carid is a valid index into
                // CarInfoData.datas, and null otherwise.
                if (_carid >= 0 && _carid < CarInfoData.datas.Length)
                    return CarInfoManager.GetCarInfoById(_carid).CarSpriteName;
                else
                    return null;
            default:
                return IconName[0];
        }
    }

	/// <summary>
	/// 关闭奖励显示窗口
	/// </summary>
	public void Btn_CloseRewardToast()
	{
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// 静态方法，供外使用来显示奖励面板
	/// </summary>
	public static void RewardToast(GameObject parentPanel)
	{
		GameObject toast = (GameObject)Instantiate(Resources.Load("Prefab/Component/RewardToast"));

		// Falls back to the object tagged PanelRoot when no parent is given, then copies that
		// parent's local position, scale and rotation onto the popup.
		if (null == parentPanel) parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
		toast.transform.parent = parentPanel.transform;
		toast.transform.localPosition = parentPanel.transform.localPosition;
		toast.transform.localScale = parentPanel.transform.localScale;
		toast.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
		toast.GetComponent<RewardToastManager>().Init();
	}


}
public class reItem
{
    public rewardType type;
    public int count;
    public int carid;
    public reItem(rewardType _type,int _count,int _carid)
    {
        type = _type;
        count = _count;
        carid = _carid;
    }
}
