using UnityEngine;

/// <summary>
/// The avatar drawer: the player's avatar and name, a button that picks the next avatar, and the
/// close button. delupdate tells the screen that the avatar changed.
/// </summary>
public class DrawerAvatar : MonoBehaviour
{
	/// <summary>
	/// Sprites Avatar_0 to Avatar_(AVATAR_COUNT - 1) are in the atlas.
	/// </summary>
	public const int AVATAR_COUNT = 8;

	public LabelButtonWidget btnClose;

	public LabelButtonWidget btnNextAvatar;

	public UISprite imgAvatar;

	public UILabel labelName;

	public UIEventListener.VoidDelegate delupdate;

	void Start()
	{
		btnNextAvatar.SetDelegate(NextAvatar);
		OnUpdate();
	}

	private void NextAvatar(GameObject button)
	{
		GameSettings.AvatarIndex = (GameSettings.AvatarIndex + 1) % AVATAR_COUNT;
		OnUpdate();
		if (delupdate != null)
		{
			delupdate(button);
		}
	}

	public void OnUpdate()
	{
		imgAvatar.spriteName = "Avatar_" + GameSettings.AvatarIndex;
		labelName.text = GameSettings.HeroName;
	}
}
