/*
 * Stores arrays in PlayerPrefs as delimited strings; each loader reads the string back and splits
 * it. Bools are kept as "1" or "0" and floats in invariant culture, so the format does not depend
 * on the locale.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace GarviLio
{
	/// <summary>
	/// Keeps an array in PlayerPrefs as one string: elements joined by '|', rows of an int[][]
	/// joined by ';'. A missing key loads as an empty array.
	/// </summary>
	public struct BinarySave_Helper
	{
		public string[] LoadArrayS(string key)
		{
			return BinarySave_Helper.Split(PlayerPrefs.GetString(key, ""), '|');
		}

		public int[] LoadArrayI(string key)
		{
			// An element that is not a number makes int.Parse throw.
			return Array.ConvertAll(this.LoadArrayS(key), int.Parse);
		}

		public int[][] LoadArray_2xI(string key)
		{
			// Rows split on ';', then elements on '|': "1|2;3" loads as {{1,2},{3}}.
			return Array.ConvertAll(BinarySave_Helper.Split(PlayerPrefs.GetString(key, ""), ';'), row => Array.ConvertAll(BinarySave_Helper.Split(row, '|'), int.Parse));
		}

		public float[] LoadArrayF(string key)
		{
			return Array.ConvertAll(this.LoadArrayS(key), s => float.Parse(s, CultureInfo.InvariantCulture));
		}

		public bool[] LoadArrayB(string key)
		{
			// Any element other than "1" loads as false.
			return Array.ConvertAll(this.LoadArrayS(key), s => s == "1");
		}

		public void SaveArray(string key, string[] value)
		{
			PlayerPrefs.SetString(key, string.Join("|", value));
		}

		public void SaveArray(string key, int[] value)
		{
			PlayerPrefs.SetString(key, string.Join("|", value));
		}

		public void SaveArray(string key, int[][] value)
		{
			// An empty row saves as nothing between separators and loads back as an empty row,
			// except a lone empty row, which loads as no rows at all.
			PlayerPrefs.SetString(key, string.Join(";", Array.ConvertAll(value, row => string.Join("|", row))));
		}

		public void SaveArray(string key, float[] value)
		{
			PlayerPrefs.SetString(key, string.Join("|", Array.ConvertAll(value, v => v.ToString(CultureInfo.InvariantCulture))));
		}

		public void SaveArray(string key, bool[] value)
		{
			PlayerPrefs.SetString(key, string.Join("|", Array.ConvertAll(value, v => v ? "1" : "0")));
		}

		private static string[] Split(string text, char separator)
		{
			// Without this check, "".Split would yield one empty element, so an empty array would
			// load as one item.
			return text.Length == 0 ? new string[0] : text.Split(separator);
		}
	}
}
