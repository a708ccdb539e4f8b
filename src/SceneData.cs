/*
 * Serializable per-level record of its index, whether it has a key, and whether that key was
 * collected.
 */
using System;

[Serializable]
public class SceneData
{
	public int levelIndex;

	public bool isLevelHasKey;

	public bool isLevelKeyCollected;
}
