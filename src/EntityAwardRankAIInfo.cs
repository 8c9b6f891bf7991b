/// <summary>
/// A ranked player turned into an award-race rival (ResponseAIInfo.aiList); carId and carPaint
/// are GIDs.
/// </summary>
public class EntityAwardRankAIInfo
{
    public string aiName { get; set; }

    public int? aiIcon { get; set; }

    public int? skillPoint { get; set; }

    public int? carId { get; set; }

    public int? carLevel { get; set; }

    public int? carPaint { get; set; }

    public int? crashCount { get; set; }

    public int? n2oCount { get; set; }
}
