/*
 * Helpers that reduce a 2D vector to one of four directions and wrap ints or floats into a range;
 * the float forms shift into Mathf.Repeat.
 */
using UnityEngine;

public enum Direction4
{
		Up,
		Down,
		Left,
		Right
}

public struct IntVector2
{
		public int x;
		public int y;

		public IntVector2 (int x, int y)
		{
				this.x = x;
				this.y = y;
		}
}

public class Util
{
	public static Direction4 ToDirection4(Vector3 vec)
	{
		if(vec.x == 0 && vec.y == 0)
			throw new System.ArgumentException("Vector has no direction");
		
		// A tie goes vertical: (1, 1) gives Up.
		if(Mathf.Abs(vec.x) > Mathf.Abs(vec.y))
		{
			return (vec.x > 0) ? Direction4.Right : Direction4.Left;
		}
		else
		{
			return (vec.y > 0) ? Direction4.Up : Direction4.Down;
		}
	}
	
	public static int Repeat(int t, int length)
	{
		return Repeat(t, 0, length);
	}
	
	public static int Repeat(int t, int min, int max)
	{
			int result = t;
		int diff = max - min;
		// Steps by the range width: Repeat(-1, 0, 5) gives 4.
		while (result < min)
			result += diff;
		while (result >= max)
			result -= diff;
		return result;
	}
	
	public static float Repeat(float t, float length)
	{
		return Mathf.Repeat(t, length);
	}
	
	public static float Repeat(float t, float min, float max)
	{
		// Repeat(7, 2, 5) wraps 5 by 3 to 2, then gives 4.
		return Mathf.Repeat(t - min, max - min) + min;
	}
}
