using System.Threading;
namespace Utils
{
	/// <summary>
	/// 环形循环队列
	/// collection size do not grows, reset the maximum capacity
	/// fast operation
	/// </summary>
	public sealed class CircularQueue<T>
	{
		private readonly T[] buffer ;
		private readonly uint capacity ;
		private uint index_in ;
		private uint index_out ;

		private readonly object mutex_get;
		private readonly object mutex_put;

		private int is_getting=0;
		private int is_putting=0;

		/// <summary>
		/// 初始化环形队列长度以及缓冲区
		/// </summary>
		public CircularQueue (uint capacity)
		{
			uint real_capacity = capacity;
			if (real_capacity == 0)
			{
				real_capacity = 4;
			}
			// Rounds up to the next power of two so that index & (capacity - 1) equals index
			// modulo capacity. For example, 5 becomes 8, 1024 stays 1024, and 0 becomes 4.
			if ((real_capacity & (real_capacity - 1)) != 0)
			{
				real_capacity |= (real_capacity >>  1);
				real_capacity |= (real_capacity >>  2);
				real_capacity |= (real_capacity >>  4);
				real_capacity |= (real_capacity >>  8);
				real_capacity |= (real_capacity >> 16);
				real_capacity ++;
			}
			this.mutex_put = new object();
			this.mutex_get = new object();
			this.capacity = real_capacity;
			this.buffer = new T[this.capacity];
			// Both indexes start just below uint overflow. Unsigned subtraction still gives the
			// right count across wraparound, and because capacity divides 2^32 the mask stays
			// consistent.
			this.index_in = uint.MaxValue-1;
			this.index_out = uint.MaxValue-1;
		}

		/// <summary>
		/// 获取环形队列缓冲区的大小
		/// </summary>
		/// <returns>缓冲区队列大小</returns>
		public uint Capacity()
		{
			return this.capacity;
		}

		/// <summary>
		/// 获取环形队列实际入队数量
		/// </summary>
		/// <returns>队列数量</returns>
		public uint Count()
		{
			var cache_count = index_in - index_out;
			// The result is clamped so it never exceeds capacity.
			if (cache_count > this.capacity)
			{
				cache_count = this.capacity;
			}
			return cache_count;
		}

		/// <summary>
		///  出列
		/// </summary>
		public T Get()
		{
			var cache_count = index_in - index_out;
			if (cache_count > 0)
			{
				var tmp_out = index_out & (this.capacity - 1);
				var tmp = buffer[tmp_out];
				// Clears the slot so the queue does not keep a reference to a removed item, before
				// the slot is freed for a putter.
				buffer[tmp_out] = default(T);
				index_out++;
				return tmp;
			}
			return default(T);
		}

		public T InterLockGet()
		{
			// Spin until no other InterLockGet is running. Getters and putters use separate flags,
			// so one get and one put may overlap. The Lock and InterLock variants do not exclude
			// each other.
			while( Interlocked.Exchange(ref is_getting,1)!=0 )
			{
			}
			var _T = this.Get();
			Interlocked.Exchange(ref is_getting,0);
			return _T;
		}

		public bool InterLockPut(T item)
		{
			var flag = false;
			while( Interlocked.Exchange(ref is_putting,1)!=0 )
			{
			}
			flag = this.Put(item);
			Interlocked.Exchange(ref is_putting,0);
			return flag;
		}

		/// <summary>
		/// 队列为空时返回true否则返回false
		/// </summary>
		public bool IsEmpty()
		{
			return 0 == index_in - index_out;
		}

		/// <summary>
		/// 队列满时，返回true，否则返回false
		/// </summary>
		public bool IsFull()
		{
			var cache_count = index_in - index_out;
			return cache_count >= this.capacity;
		}

		public T LockGet()
		{
			lock(mutex_get)
			{
				return this.Get();
			}
		}

		public bool LockPut(T item)
		{
			lock(mutex_put)
			{
				return this.Put(item);
			}
		}

		/// <summary>
		/// 入列
		/// </summary>
		/// <param name="item">单个元素</param>
		public bool Put(T item)
		{
			var cache_count = index_in - index_out;
			// When full, Put returns false and the item is dropped.
			if (cache_count < this.capacity)
			{
				var tmp_in = index_in & (this.capacity - 1);
				buffer[tmp_in] = item;
				index_in++;
				return true;
			}
			else
			{
				return false;
			}
		}
	}

}
