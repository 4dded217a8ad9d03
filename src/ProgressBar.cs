using Dallato;
using UnityEngine;

/// <summary>
/// A bar filled in proportion to where its current value lies between its minimum and maximum:
/// the fill widget is as wide as the bar's own widget times that proportion (clamped to 0..1).
/// </summary>
public class ProgressBar : MonoBehaviour
{
	[SerializeField]
	private Widget fill;

	private float minValue = 0f;
	private float maxValue = 1f;
	private float currentValue = 0f;

	public float MinValue
	{
		get { return minValue; }
		set { minValue = value; UpdateFill(); }
	}

	public float MaxValue
	{
		get { return maxValue; }
		set { maxValue = value; UpdateFill(); }
	}

	public float CurrentValue
	{
		get { return currentValue; }
		set { currentValue = value; UpdateFill(); }
	}

	/// <summary>
	/// The filled part, 0 to 1; 0 when the range is empty.
	/// </summary>
	public float Progress
	{
		get { return Mathf.InverseLerp(minValue, maxValue, currentValue); }
	}

	/// <summary>
	/// Shows value out of max, counted from 0.
	/// </summary>
	public void Setup(float value, float max)
	{
		minValue = 0f;
		maxValue = max;
		CurrentValue = value;
	}

	private void UpdateFill()
	{
		fill.Width = GetComponent<Widget>().Width * Progress;
	}
}
