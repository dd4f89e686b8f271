/*
 * Enumerates an IReadonlyList by index, starting from -1 before the first MoveNext. The last index
 * is captured from Count at construction, so a change in the list's size is not reflected until
 * Reset captures Count again. After Dispose, MoveNext, Reset and both Current accessors throw
 * ObjectDisposedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using dorlaTor.API.Collections;

namespace Mobile.CrossDomain.Collections
{
  public class ReadonlyListEnumerator<T> : IEnumerator<T>
  {
    private readonly IReadonlyList<T> _internalList;
    /// <summary>
    /// Count minus one at capture time; -1 for an empty list, so MoveNext returns false at once.
    /// </summary>
    private int _lastIndex;
    private int _currentIndex;
    private bool _isDisposed;

    public ReadonlyListEnumerator(IReadonlyList<T> internalList)
    {
      _internalList = internalList;
      _lastIndex = checked(_internalList.Count - 1);
      _currentIndex = -1;
      _isDisposed = false;
    }

    #region IEnumerator<T> Members

    /// <exception cref="ObjectDisposedException">The <see cref="IEnumerator&lt;T&gt;"/> has been disposed.</exception>
    public bool MoveNext()
    {
      if(_isDisposed)
      {
        throw new ObjectDisposedException("ReadonlyListEnumerator");
      }

      // Example: with Count 3 the last index is 2. MoveNext moves the index to 0, 1 and 2, then
      // returns false and leaves it at 2.
      if(_currentIndex >= _lastIndex)
      {
        return false;
      }

      checked
      {
        _currentIndex++;
      }

      return true;
    }

    /// <exception cref="ObjectDisposedException">The <see cref="IEnumerator&lt;T&gt;"/> has been disposed.</exception>
    public void Reset()
    {
      if(_isDisposed)
      {
        throw new ObjectDisposedException("ReadonlyListEnumerator");
      }

      checked
      {
        // Recaptures Count, so a list that grew or shrank since construction is then enumerated at
        // its new size.
        _lastIndex = _internalList.Count - 1;
      }
      _currentIndex = -1;
    }

    /// <exception cref="ObjectDisposedException">The <see cref="IEnumerator&lt;T&gt;"/> has been disposed.</exception>
    /// <exception cref="IndexOutOfRangeException">This exception will be thrown in case of not using <see cref="MoveNext"/> method.</exception>
    public T Current
    {
      get
      {
        if(_isDisposed)
        {
          throw new ObjectDisposedException("ReadonlyListEnumerator");
        }

        // Before the first MoveNext the index is -1, so Current throws. Once MoveNext has returned
        // false the index stays at the last item, so Current still returns that item.
        if(_currentIndex < 0 || _currentIndex > _lastIndex)
        {
		      throw new IndexOutOfRangeException();
        }

        return _internalList[_currentIndex];
      }
    }

    #endregion

    #region IEnumerator Members

    object IEnumerator.Current => Current;

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
      _isDisposed = true;
    }

    #endregion
  }
}
