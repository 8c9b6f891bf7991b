// Stands in for NGUI (the UI library) on this machine: TweenVolume moves the volume of the
// object's AudioSource, which is switched off while nearly silent, as in NGUI.
using UnityEngine;

public class TweenVolume : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		AudioSource source = GetComponent<AudioSource>();
		if (source == null) return;
		source.volume = from * (1f - factor) + to * factor;
		source.enabled = (source.volume > 0.01f);
	}
}
