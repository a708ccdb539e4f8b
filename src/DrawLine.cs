/*
 * Draws a two-point line from a fixed anchor to a given position and hides it on request. Init and
 * refresh fetch the LineRenderer and clear its points.
 */
using UnityEngine;

public class DrawLine : MonoBehaviour, LevelItem
{
	private LineRenderer linerenderer;

	public void ResetLineRend()// sürükleme bıraktığında kaybolmasını istediğimiz yerde cağırıp false diyoruz
	{
		linerenderer.enabled = false;
	}
	public void UpdateLine(Vector3 pos)
	{
		linerenderer.enabled = true;
		linerenderer.positionCount = 2;
		linerenderer.SetPosition(0, new Vector3(0, 3.85f, 16.5f));
		linerenderer.SetPosition(1, pos);
	}
	/// <summary>
	/// Squared distance in the XZ plane that ignores height. For example, (0,5,0) and (3,0,4) give
	/// 9 + 16 = 25.
	/// </summary>
	private float fastDistCheck(Vector3 a, Vector3 b)
	{
		return new Vector2(a.x - b.x, a.z - b.z).sqrMagnitude;
	}
	public void OnLevelInit()
	{
		linerenderer = GetComponent<LineRenderer>();
		linerenderer.positionCount = 0;
	}

	public void OnLevelRefresh()
	{

		linerenderer = GetComponent<LineRenderer>();
		linerenderer.positionCount = 0;
	}
}
