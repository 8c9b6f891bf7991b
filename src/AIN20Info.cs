/// <summary>
/// How the AI cars use their nitro (AdController.aiN20Info).
/// </summary>
public class AIN20Info
{
    // Top speed the nitro adds at most (km/h), and its margin over the player's top speed.
    public float addMaxSpeed = 20f;
    public float addSpeed = 10f;
    // An AI fires when the player is this far ahead (m), and stops when it leads by stopN20Disance.
    public float behindDistance = 30f;
    public float stopN20Disance = 50f;
    // No nitro in the last endDistance metres of the road.
    public float endDistance = 100f;
    // Seconds between two nitros.
    public float coolTime = 10f;
}
