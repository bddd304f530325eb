/*
 * Checks order-free collection equality and reading an attribute off an enum value.
 */
using System;
using System.ComponentModel;
using GenericUtilsNet;
using Xunit;

namespace Tests.GenericUtilsNet
{
    public class ExtensionsTests
    {
        [Flags]
        public enum Rights { [Description("read")] Read = 1, Write = 2 }

        [Theory]
        [InlineData(new[] { 1, 2, 2 }, new[] { 2, 1, 2 }, true)]
        [InlineData(new[] { 1, 1, 2 }, new[] { 1, 2, 2 }, false)]
        public void EqualsInvariantOrderCountsDuplicates(int[] left, int[] right, bool equal) => Assert.Equal(equal, CollectionEquals.EqualsInvariantOrder(left, right));

        [Theory]
        [InlineData(Rights.Read, "read")]
        [InlineData(Rights.Read | Rights.Write, null)]
        public void AttributeOfAnEnumValue(Rights value, string description) => Assert.Equal(description, value.GetAttribute<DescriptionAttribute>()?.Description);
    }
}
