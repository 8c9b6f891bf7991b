/// <summary>
/// Panel kinds with explicit hex values: none 0, paint 1, upgrade 2.
/// </summary>
public enum PanelType{
	None = 0x00,
	Paint = 0x01,
	Upgrade = 0x02,
}
