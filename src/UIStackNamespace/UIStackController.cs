using System.Collections.Generic;

namespace UIStackNamespace
{
	/// <summary>
	/// A stack of registered UI values keyed by K. The handler opens and closes the values; each
	/// value hears when it is added, popped, and when it becomes or stops being the top.
	/// </summary>
	public class UIStackController<K, V> where V : IUIStackable<K>
	{
		class Entry
		{
			public K key;
			public V value;
			public StackOption option;
			public bool isOpened;
		}

		private string mName;
		private IUIStackChangedHandler<K, V> mHandler;
		private Dictionary<K, V> mDicUI = new Dictionary<K, V>();
		private List<Entry> mStack = new List<Entry>();
		private bool mTopRegistered;

		public static UIStackController<K, V> create(string name, IUIStackChangedHandler<K, V> handler)
		{
			UIStackController<K, V> controller = new UIStackController<K, V>();
			controller.mName = name;
			controller.mHandler = handler;
			return controller;
		}

		public int count
		{
			get { return mStack.Count; }
		}

		/// <summary>
		/// default(K) on an empty stack.
		/// </summary>
		public K topKey
		{
			get { return mStack.Count > 0 ? mStack[mStack.Count - 1].key : default(K); }
		}

		public V topValue
		{
			get { return mStack.Count > 0 ? mStack[mStack.Count - 1].value : default(V); }
		}

		/// <summary>
		/// A key registered again gets the new value.
		/// </summary>
		public void registerUI(K key, V value)
		{
			mDicUI[key] = value;
		}

		public bool CheckUI(K key)
		{
			return mDicUI.ContainsKey(key);
		}

		/// <summary>
		/// ClearStack pops everything and pushes the key. Otherwise a key already on top stays, a key
		/// lower in the stack is reached by popping what is above it, and a new key is pushed:
		/// HideBackStack closes what is open below it, AddTo leaves it open. An unregistered key
		/// changes nothing.
		/// </summary>
		public void setUI(K key, StackOption option)
		{
			V value;
			if (!mDicUI.TryGetValue(key, out value))
			{
				Dbg.Warning(1, mName + " : not registered " + key);
				return;
			}

			if (option == StackOption.ClearStack)
			{
				clearStack();
			}
			else
			{
				int index = indexOf(key);
				if (index == mStack.Count - 1)
				{
					return;
				}
				if (index >= 0)
				{
					while (mStack.Count - 1 > index)
					{
						pop();
					}
					openTop();
					return;
				}
			}

			if (mStack.Count > 0)
			{
				releaseTop();
				if (option == StackOption.HideBackStack)
				{
					foreach (Entry entry in mStack)
					{
						close(entry);
					}
				}
			}

			Entry added = new Entry();
			added.key = key;
			added.value = value;
			added.option = option;
			mStack.Add(added);
			// Shown before it hears it was added: a view's onAddStack may use what its show set (MercDetailView's root).
			open(added);
			value.onAddStack(key);
			mHandler.onAddUI(key, value);
			registerTop();
		}

		/// <summary>
		/// Back: pops the top when the handler allows it, and opens what is then on top. A handler
		/// that changed the stack while it was asked keeps what it set.
		/// </summary>
		public void goPrev()
		{
			if (mStack.Count == 0)
			{
				return;
			}

			Entry top = mStack[mStack.Count - 1];
			if (!mHandler.canGoPrev(top.key, top.value) || mStack.Count == 0 || mStack[mStack.Count - 1] != top)
			{
				return;
			}
			goPrevForced();
		}

		/// <summary>
		/// Back without asking the handler.
		/// </summary>
		public void goPrevForced()
		{
			if (mStack.Count == 0)
			{
				return;
			}
			pop();
			openTop();
		}

		/// <summary>
		/// Removes the top and closes it. What is below is not opened.
		/// </summary>
		public V pop()
		{
			if (mStack.Count == 0)
			{
				return default(V);
			}

			releaseTop();
			Entry top = mStack[mStack.Count - 1];
			close(top);
			mStack.RemoveAt(mStack.Count - 1);
			top.value.onPopStack(top.key);
			mHandler.onPopUI(top.key, top.value);
			return top.value;
		}

		/// <summary>
		/// Pops every entry, top first. The registrations stay.
		/// </summary>
		public void clearStack()
		{
			while (mStack.Count > 0)
			{
				pop();
			}
		}

		/// <summary>
		/// Opens the top and, while the entries were added with AddTo, those under it, bottom first.
		/// </summary>
		void openTop()
		{
			if (mStack.Count == 0)
			{
				return;
			}

			int first = mStack.Count - 1;
			while (first > 0 && mStack[first].option == StackOption.AddTo)
			{
				first--;
			}
			for (int i = first; i < mStack.Count; i++)
			{
				open(mStack[i]);
			}
			registerTop();
		}

		/// <summary>
		/// Each value that becomes the top hears onTopRegistered once, and onTopReleased once when it
		/// stops being the top; an entry popped while already covered is not released again.
		/// </summary>
		void registerTop()
		{
			Entry top = mStack[mStack.Count - 1];
			mTopRegistered = true;
			top.value.onTopRegistered(top.key);
		}

		void releaseTop()
		{
			if (!mTopRegistered)
			{
				return;
			}
			Entry top = mStack[mStack.Count - 1];
			mTopRegistered = false;
			top.value.onTopReleased(top.key);
		}

		void open(Entry entry)
		{
			if (entry.isOpened)
			{
				return;
			}
			entry.isOpened = true;
			mHandler.onSetOpened(entry.key, entry.value);
		}

		void close(Entry entry)
		{
			if (!entry.isOpened)
			{
				return;
			}
			entry.isOpened = false;
			mHandler.onSetClosed(entry.key, entry.value);
		}

		int indexOf(K key)
		{
			EqualityComparer<K> comparer = EqualityComparer<K>.Default;
			for (int i = 0; i < mStack.Count; i++)
			{
				if (comparer.Equals(mStack[i].key, key))
				{
					return i;
				}
			}
			return -1;
		}
	}
}
