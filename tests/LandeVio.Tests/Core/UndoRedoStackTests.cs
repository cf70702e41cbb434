using System;
using System.Collections.Generic;
using LandeVio.Core;
using Xunit;

namespace LandeVio.Tests.Core
{
    public class UndoRedoStackTests
    {
        /// <summary>Sets an entry of a list and, when restored, puts back the old value.</summary>
        private sealed class SetMemento : IMemento<List<int>>
        {
            private readonly int index;
            private readonly int value;

            public SetMemento(int index, int value)
            {
                this.index = index;
                this.value = value;
            }

            public IMemento<List<int>> Restore(List<int> target)
            {
                var inverse = new SetMemento(index, target[index]);
                target[index] = value;
                return inverse;
            }
        }

        private static void Change(UndoRedoStack<List<int>> stack, List<int> list, int index, int value)
        {
            stack.Do(new SetMemento(index, list[index]));
            list[index] = value;
        }

        [Fact]
        public void UndoAndRedoWalkTheHistory()
        {
            var list = new List<int> { 0, 0 };
            var stack = new UndoRedoStack<List<int>>(list);
            Change(stack, list, 0, 1);
            Change(stack, list, 1, 2);

            stack.Undo();
            Assert.Equal(new[] { 1, 0 }, list);
            stack.Undo();
            Assert.Equal(new[] { 0, 0 }, list);
            Assert.False(stack.CanUndo);
            stack.Undo();
            Assert.Equal(new[] { 0, 0 }, list);

            stack.Redo();
            stack.Redo();
            Assert.Equal(new[] { 1, 2 }, list);
            Assert.Equal(2, stack.UndoCount);
            Assert.False(stack.CanRedo);
        }

        [Fact]
        public void NewChangeDropsTheRedoHistory()
        {
            var list = new List<int> { 0 };
            var stack = new UndoRedoStack<List<int>>(list);
            Change(stack, list, 0, 1);
            stack.Undo();
            Change(stack, list, 0, 5);
            Assert.Equal(0, stack.RedoCount);
            stack.Undo();
            Assert.Equal(0, list[0]);
        }

        [Fact]
        public void CompoundStepIsUndoneAsOne()
        {
            var list = new List<int> { 0, 0 };
            var stack = new UndoRedoStack<List<int>>(list);
            stack.BeginCompoundDo();
            Change(stack, list, 0, 1);
            Change(stack, list, 1, 2);
            Assert.Equal(0, stack.UndoCount);
            Assert.Throws<InvalidOperationException>(() => stack.BeginCompoundDo());
            stack.EndCompoundDo();

            Assert.Equal(1, stack.UndoCount);
            stack.Undo();
            Assert.Equal(new[] { 0, 0 }, list);
            stack.Redo();
            Assert.Equal(new[] { 1, 2 }, list);
            Assert.Throws<InvalidOperationException>(() => stack.EndCompoundDo());
        }

        /// <summary>Removes the entry at an index and, when restored, inserts it there again.</summary>
        private sealed class RemoveAtMemento : IMemento<List<int>>
        {
            private readonly int index;

            public RemoveAtMemento(int index)
            {
                this.index = index;
            }

            public IMemento<List<int>> Restore(List<int> target)
            {
                var value = target[index];
                target.RemoveAt(index);
                return new InsertMemento(index, value);
            }
        }

        private sealed class InsertMemento : IMemento<List<int>>
        {
            private readonly int index;
            private readonly int value;

            public InsertMemento(int index, int value)
            {
                this.index = index;
                this.value = value;
            }

            public IMemento<List<int>> Restore(List<int> target)
            {
                target.Insert(index, value);
                return new RemoveAtMemento(index);
            }
        }

        [Fact]
        public void CompoundStepIsUndoneLastChangeFirst()
        {
            var list = new List<int> { 0 };
            var stack = new UndoRedoStack<List<int>>(list);
            stack.BeginCompoundDo();
            list.Add(1);
            stack.Do(new RemoveAtMemento(1));
            list.Add(2);
            stack.Do(new RemoveAtMemento(2));
            stack.EndCompoundDo();

            stack.Undo();
            Assert.Equal(new[] { 0 }, list);
            stack.Redo();
            Assert.Equal(new[] { 0, 1, 2 }, list);
        }
    }
}
