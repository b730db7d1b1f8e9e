/*
 * Checks Util's four-way direction mapping and its wrapping of ints and floats into a range.
 */
using System;
using UnityEngine;
using Xunit;

public class UtilTests {
	[Fact]
	public void ToDirection4TakesTheLongerAxis() {
		Assert.Equal(Direction4.Right, Util.ToDirection4(new Vector3(3, 0, 0)));
		Assert.Equal(Direction4.Left, Util.ToDirection4(new Vector3(-2, 1, 0)));
		// Equal axes pick Up, and a zero vector throws ArgumentException.
		Assert.Equal(Direction4.Up, Util.ToDirection4(new Vector3(1, 1, 0)));
		Assert.Equal(Direction4.Down, Util.ToDirection4(new Vector3(0, -1, 0)));
		Assert.Throws<ArgumentException>(() => Util.ToDirection4(new Vector3(0, 0, 0)));
	}

	[Fact]
	public void RepeatWrapsInts() {
		// 7 wraps by the width 3 of 2 to 5 down to 4, and -1 wraps into 0 to 3 as 2.
		Assert.Equal(4, Util.Repeat(7, 2, 5));
		Assert.Equal(2, Util.Repeat(-1, 3));
	}

	[Fact]
	public void RepeatWrapsFloats() {
		Assert.Equal(4.5f, Util.Repeat(7.5f, 2f, 5f));
		Assert.Equal(2f, Util.Repeat(-1f, 3f));
	}
}
