using System.ComponentModel;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
using Xunit;

namespace LandeVio.Tests.PropertyGrid
{
	public class ReflectionPropertyDescriptorTests
	{
		public class Base
		{
			[Description("base")]
			public virtual string Name { get; set; }
		}

		public class Derived : Base
		{
			[Description("derived")]
			public override string Name { get; set; }
		}

		[Fact]
		public void Attributes_OverridingPropertyAttributeWinsOverBase()
		{
			Assert.Equal("derived", new ReflectionPropertyDescriptor(typeof(Derived), "Name", null).Description);
		}
	}
}
