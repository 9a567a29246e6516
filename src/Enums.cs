public enum DialogType
{
	MessageBox
}

/// <summary>
/// One clip per member, assigned to SoundManager.clips in this order.
/// </summary>
public enum AudioClips
{
	slide,
	ButtonTap
}
