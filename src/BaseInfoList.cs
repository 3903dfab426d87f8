/*
 * Wraps a list of data items behind a small add, clear and count interface, and lets callers walk
 * it with foreach through both the generic and non-generic enumerator. The add, remove and
 * existence checks are virtual so derived lists keyed by an index type can replace them.
 */
using System.Collections;
using System.Collections.Generic;

public interface IInfoList<IndexType, DataType>
{
    void ClearInfoList();
    int GetInfoCount();
    void AddInfo(DataType data);
    bool RemoveInfo(IndexType infoId);
    bool CheckInfoExist(IndexType infoId);
}

public class BaseInfoList<TIndexType, TDataType>
    : IEnumerable, IInfoList<TIndexType, TDataType>, IEnumerable<TDataType>
{
    /// <summary>
    /// Shared with derived classes. Both enumerators walk this list directly, so adding or removing
    /// items during a foreach makes the List enumerator throw.
    /// </summary>
    protected readonly List<TDataType> InfoList = new List<TDataType>();
    
    /// <summary>
    /// Forwards to the generic enumerator so both kinds of foreach see the same items in the same
    /// order.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public IEnumerator<TDataType> GetEnumerator()
    {
        return InfoList.GetEnumerator();
    }

    public int GetInfoCount()
    {
        return InfoList.Count;
    }

    public void ClearInfoList()
    {
        InfoList.Clear();   
   }

    public virtual void AddInfo(TDataType data)
    {
        InfoList.Add(data);
    }
    /// <summary>
    /// 정보를 삭제합니다.
    /// </summary>
    /// <returns>성공 유무.</returns>
    public virtual bool RemoveInfo(TIndexType infoId)
    {
        return true;
    }

    /// <summary>
    /// 정보를 존재유무를 체크합니다.
    /// </summary>
    /// <returns><c>true</c>, 정보가 존재하면, <c>false</c> 아니면.</returns>
    public virtual bool CheckInfoExist(TIndexType infoId)
    {
        return true;
    }
}
