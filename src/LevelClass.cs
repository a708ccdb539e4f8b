/*
 * Pairs a level's LevelSystem data with its prefab, marked Serializable for Unity storage.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelClass
{
	public LevelSystem _levelData;

	public GameObject _levelPrefab;
}
