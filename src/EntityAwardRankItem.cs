/// <summary>
/// One row of an award-race ranking page (ResponseAwarkRankQuery.rankList); no field of it is read
/// by the game's code here.
/// </summary>
public class EntityAwardRankItem
{
}
