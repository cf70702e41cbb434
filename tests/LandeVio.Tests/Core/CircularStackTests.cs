using System;
using LandeVio.Core;
using Xunit;

namespace LandeVio.Tests.Core
{
    public class CircularStackTests
    {
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void FullStackDropsTheOldestAndPopsNewestFirst(int capacity)
        {
            var stack = new CircularStack<int>(capacity);
            for (int i = 1; i <= capacity + 2; i++)
            {
                stack.Push(i);
            }

            Assert.Equal(capacity, stack.Count);
            Assert.Equal(capacity + 2, stack.Peek());
            for (int i = capacity + 2; i > 2; i--)
            {
                Assert.Equal(i, stack.Pop());
            }
            Assert.Equal(0, stack.Count);
            Assert.Throws<InvalidOperationException>(() => stack.Pop());

            stack.Push(7);
            Assert.Equal(1, stack.Count);
            Assert.Equal(7, stack.Pop());
        }

        [Fact]
        public void ClearEmptiesAndZeroCapacityIsRejected()
        {
            var stack = new CircularStack<string>(2);
            stack.Push("a");
            stack.Clear();
            Assert.Equal(0, stack.Count);
            Assert.Throws<ArgumentOutOfRangeException>(() => new CircularStack<int>(0));
        }
    }
}
