/// <summary>
/// Where the level items sit in the level grid, three a row (AdController.levelPos): first x, x step,
/// first y and y step, for tablet (Ipad) and phone (Iphone) screens.
/// </summary>
public class LevelPos
{
    public float Ipad_x = -400f;
    public float Ipad_addx = 400f;
    public float Ipad_y = 150f;
    public float Ipad_suby = 300f;
    public float Iphone_x = -400f;
    public float Iphone_addx = 400f;
    public float Iphone_y = 150f;
    public float Iphone_suby = 300f;
}
