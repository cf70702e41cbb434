using System;
using System.Collections.Generic;

namespace LandeVio.Core
{
	/// <summary>
	/// Undo、Redo の操作履歴を管理します。
	/// </summary>
	/// <typeparam name="T">操作対象の型。</typeparam>
	public sealed class UndoRedoStack<T>
	{
		/// <summary>
		/// Passed to every Restore call; the stack never replaces it.
		/// </summary>
		private readonly T m_subject;
		private const int m_defaultCapacity = 100;
		/// <summary>
		/// 100 is only the initial capacity; the stacks grow past it without limit.
		/// </summary>
		private readonly Stack<IMemento<T>> m_undos = new Stack<IMemento<T>>(m_defaultCapacity);
		private readonly Stack<IMemento<T>> m_redos = new Stack<IMemento<T>>(m_defaultCapacity);
		private readonly object m_SyncRoot = new object();
		/// <summary>
		/// Non-null only between BeginCompoundDo and EndCompoundDo, and while set, Do collects
		/// mementos here instead of on the undo stack.
		/// </summary>
		private CompoundMomento<T> m_compoundMemento;

		/// <summary>
		/// <see cref="LandeVio.Core.UndoRedoStack{T}"/> 型の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="subject">対象インスタンス。</param>
		public UndoRedoStack(T subject)
		{
			m_subject = subject;
		}

		/// <summary>
		/// Undo 操作の回数。
		/// </summary>
		/// <value>Undo 操作の回数。</value>
		public int UndoCount
		{
			get { return m_undos.Count; }
		}

		/// <summary>
		/// Redo 操作の回数。
		/// </summary>
		/// <value>Redo 操作の回数。</value>
		public int RedoCount
		{
			get { return m_redos.Count; }
		}

		/// <summary>
		/// 指定したメメントを操作履歴に記録します。
		/// </summary>
		/// <param name="memento">記録するメメント。</param>
		public void Do(IMemento<T> memento)
		{
			lock (m_SyncRoot)
			{
				// 連続動作中は、コンパウンドメメントに追加する。
				if (IsCompound)
				{
					// Inside a compound block, nothing reaches the undo stack and the redo stack is
					// kept until EndCompoundDo.
					m_compoundMemento.Add(memento);
					return;
				}

				// 現状の操作から Undo スタックに積む。
				Do_internal(memento);
			}
		}

		/// <summary>
		/// Any new operation invalidates redo history, so the redo stack is cleared before pushing.
		/// </summary>
		private void Do_internal(IMemento<T> memento)
		{
			lock (m_SyncRoot)
			{
				// これまでの操作から Redo スタックを全て削除する。
				m_redos.Clear();

				// Undo スタックに積む。
				m_undos.Push(memento);
			}
		}

		/// <summary>
		/// Undo を可能にするか否かを示す値
		/// </summary>
		public bool CanUndo
		{
			get { return m_undos.Count > 0; }
		}

		/// <summary>
		/// Undo スタックの一番目の要素を抽出します。
		/// </summary>
		/// <returns>Undo スタックの一番目の要素を表すオブジェクト。</returns>
		public IMemento<T> PeekUndo()
		{
			return CanUndo ? m_undos.Peek() : null;
		}

		/// <summary>
		/// Redo を可能にするか否かを示す値
		/// </summary>
		public bool CanRedo
		{
			get { return m_redos.Count > 0; }
		}

		/// <summary>
		/// Redo スタックの一番目の要素を抽出します。
		/// </summary>
		/// <returns>Redo スタックの一番目の要素を表すオブジェクト。</returns>
		public IMemento<T> PeekRedo()
		{
			return CanRedo ? m_redos.Peek() : null;
		}

		/// <summary>
		/// Undo を実行します。
		/// </summary>
		public void Undo()
		{
			lock (m_SyncRoot)
			{
				// Checked inside the lock, so a pop after this check will succeed.
				if (m_undos.Count <= 0)
				{
					return;
				}

				IMemento<T> memento = m_undos.Pop();
				// Restore returns the inverse memento, which becomes the redo entry for this step.
				m_redos.Push(memento.Restore(m_subject));
			}
		}

		/// <summary>
		/// Redo を実行します。
		/// </summary>
		public void Redo()
		{
			lock (m_SyncRoot)
			{
				if (m_redos.Count <= 0)
				{
					return;
				}

				IMemento<T> memento = m_redos.Pop();
				// Mirror of Undo: the inverse memento returned by Restore goes back onto the undo
				// stack.
				m_undos.Push(memento.Restore(m_subject));
			}
		}

		/// <summary>
		/// Do の連続動作を開始します。
		/// </summary>
		public void BeginCompoundDo()
		{
			// Compound blocks cannot nest; a second Begin throws instead of merging.
			if (m_compoundMemento != null)
			{
				throw new InvalidOperationException("既に連続実行中です。");
			}

			m_compoundMemento = new CompoundMomento<T>();
		}

		/// <summary>
		/// Do の連続動作を終了します。
		/// </summary>
		public void EndCompoundDo()
		{
			if (m_compoundMemento == null)
			{
				throw new InvalidOperationException("連続実行中でありません。");
			}

			// The whole block is recorded as one undo step, even when it holds no mementos.
			lock (m_SyncRoot)
			{
				Do_internal(m_compoundMemento);
				m_compoundMemento = null;
			}
		}

		private bool IsCompound
		{
			get { return m_compoundMemento != null; }
		}

		/// <summary>
		/// Undo、Redo 操作を初期化します。
		/// </summary>
		public void Clear()
		{
			// Does not end an open compound block; a pending compound memento survives Clear.
			lock (m_SyncRoot)
			{
				m_undos.Clear();
				m_redos.Clear();
			}
		}
	}
}
