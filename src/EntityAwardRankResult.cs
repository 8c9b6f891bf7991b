/// <summary>
/// One result of a stored award race (ResponseAwardRankRecode.awardList); no field of it is read
/// by the game's code here.
/// </summary>
public class EntityAwardRankResult
{
}
