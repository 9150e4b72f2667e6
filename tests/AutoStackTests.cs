/*
 * Checks AutoStack through xunit: last-in-first-out order, dropping the oldest item past the
 * limit, and Pop throwing on an empty stack.
 */
using System;
using Xunit;

namespace Editor.Tests
{
    public class AutoStackTests
    {
        [Fact]
        public void PushPopAndPeekAreLastInFirstOut()
        {
            var stack = new AutoStack<string>(100);
            stack.Push("a");
            stack.Push("b");
            Assert.Equal("b", stack.Peek());
            Assert.Equal("b", stack.Pop());
            Assert.Equal("a", stack.Pop());
            Assert.Empty(stack);
        }

        [Fact]
        public void PastTheLimitTheOldestIsDropped()
        {
            var stack = new AutoStack<int>(3);
            for (int i = 1; i <= 4; i++)
                stack.Push(i);
            // With limit 3, pushing 1 to 4 drops 1, and enumeration is expected oldest first as 2,
            // 3, 4, while Pop still gives 4.
            Assert.Equal(new[] { 2, 3, 4 }, stack);
            Assert.Equal(4, stack.Pop());

            // A negative limit is expected to hold nothing, so this push leaves the stack empty.
            var clamped = new AutoStack<int>(-1);
            clamped.Push(1);
            Assert.Empty(clamped);
        }

        [Fact]
        public void AfterClearPushStartsOverAndPopOnEmptyThrows()
        {
            var stack = new AutoStack<int>(3);
            stack.Push(1);
            stack.Push(2);
            stack.Clear();
            Assert.ThrowsAny<Exception>(() => stack.Pop());
            stack.Push(3);
            Assert.Equal(new[] { 3 }, stack);
            Assert.Equal(3, stack.Pop());
            // A stack from the parameterless constructor also starts empty.
            Assert.ThrowsAny<Exception>(() => new AutoStack<int>().Pop());
        }
    }
}
