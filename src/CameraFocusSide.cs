/// <summary>
/// Focus side for SetCameraFocusTarget; none is its only value.
/// </summary>
public enum CameraFocusSide
{
	none
}
