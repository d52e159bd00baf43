/*
 * Checks that the recorder control only takes calls once its init has run, and that it refuses a
 * drive that has no recorder folder.
 */
using System;
using System.ComponentModel;
using AxRECLIBNETLib;
using Xunit;

namespace CSDemo.Tests
{
	public class WrapperTests : FormTest
	{
		[Fact]
		public void CallsReachTheControlOnlyOnceTheHostCreatedIt()
		{
			Recorder("F");
			AxRecLibNet ax = new AxRecLibNet();

			Exception e = Record.Exception(() => ax.RecSetDriver("F:"));
			Assert.Equal("InvalidActiveXStateException", e.GetType().Name);

			((ISupportInitialize)ax).BeginInit();
			((ISupportInitialize)ax).EndInit();
			Assert.Equal(1, ax.RecSetDriver("F:"));
			Assert.Equal(0, ax.RecSetDriver("Q:"));
		}
	}
}
