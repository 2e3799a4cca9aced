/*
 * Splits a sequence lazily into consecutive blocks of at most blockSize items. One source
 * enumerator, held in fields, is shared between the outer loop and each block. The outer loop
 * moves on only as far as the blocks are read, and it stops after a MoveNext on the source returns
 * false.
 */
using System.Collections;
using System.Collections.Generic;
namespace Solleren.TSS.Models
{
	public class Separator<T> : IEnumerable, IEnumerable<IEnumerable<T>>
	{
		private IEnumerable<T> _source; 
		private IEnumerator<T> _e;
		private int _blockSize;
		private bool _hasNext; 
		public Separator(IEnumerable<T> source, int blockSize)                   
		{
			_source = source;                   
			_blockSize = blockSize;           
		}

		IEnumerator IEnumerable.GetEnumerator()         
		{                   
			return GetEnumerator();           
		}                                 

		private IEnumerable<T> GetBlock()
		{                   
			int count = 0;                   
			// The count check comes first, so a full block ends without calling MoveNext. With 5
			// items and size 2, the blocks are [1,2], [3,4] and [5]. With 4 items, a trailing
			// empty block follows, and an empty source gives one empty block.
			while (count < _blockSize && (_hasNext = _e.MoveNext()))                   
			{                           
				yield return _e.Current;                           
				count++;                   
			}           
		}

		public IEnumerator<IEnumerable<T>> GetEnumerator()         
		{                   
			_e = _source.GetEnumerator();                                                 
			using (_e)                   
			{                           
				_hasNext = true;                           
				while (_hasNext)                           
				{                                   
					yield return GetBlock();                           
				}                   
			}           
		}
	}
}
