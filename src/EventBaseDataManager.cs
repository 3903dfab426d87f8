/*
 * Generic base for event tables. Subclasses fill the protected DataStorage list with events that
 * have start and end times, and GetCurrentEvent reports the one active now. The result is cached
 * together with ReloadTime, the earliest moment the answer can change, so calls before then skip
 * the scan. Enumeration and ForEachValue copy the list under its lock and work on the copy, so
 * callbacks run without holding the lock.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using Shared.Helper;


public class EventBaseDataManager<T> : TableManager, IEnumerable where T : EventBaseData
{
    protected List<T> DataStorage = new List<T>();

    /// <summary>
    /// Starts at the minimum time, so the first call always scans.
    /// </summary>
    public long ReloadTime = Time.ToTimeMs(System.DateTime.MinValue);

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public virtual T GetCurrentEvent()
    {
        return GetCurrentEvent(Time.ToTimeMs(System.DateTime.Now));
    }

    private T _currentEvent;

    private T GetCurrentEvent(long currentTime)
    {
         // The cache holds until the next start or end boundary. Queried at 10:30, an event
         // running 10:00–12:00 plus one starting 11:00 gives ReloadTime 11:00.
         if (currentTime < ReloadTime)
         {
             return _currentEvent;
         }

         lock (DataStorage)
         {            
             long searchTime = Time.ToTimeMs(System.DateTime.MaxValue);
             T found = null;
             foreach (T Data in DataStorage)
             {
                 // The start is inclusive and the end exclusive: an event is active when StartTime
                 // <= now < EndTime.
                 bool start = currentTime >= Data.StartTime;
                 bool end = currentTime >= Data.EndTime;

                 if (start && !end)
                 {                     
                     // If several events are active, the last one in list order is returned.
                     found = Data;
                     if (searchTime > Data.EndTime)
                     {
                         searchTime = Data.EndTime;
                     }
                 }
                 else if (!start && searchTime > Data.StartTime)
                 {
                     // A future start also bounds the cache, so the event is picked up as soon as
                     // it begins. Events that have already ended leave searchTime alone.
                     searchTime = Data.StartTime;
                 }
             }            

             _currentEvent = found;
             // With no active or upcoming event, searchTime stays at the maximum time, so the null
             // result is kept from then on.
             ReloadTime = searchTime;
             return found;
         }
    }

    public IEnumerator<T> GetEnumerator()
    {
        List<T> list = new List<T>();
        lock (DataStorage)
        {
            list.AddRange(DataStorage);
        }
        return list.GetEnumerator();
    }

    public delegate void ForEachValueDelegate(T data);

    public void ForEachValue(ForEachValueDelegate func)
    {
        List<T> list = new List<T>();
        lock (DataStorage)
        {
            list.AddRange(DataStorage);
        }

        foreach (T data in list)
        {
            func(data);
        }

    }
}
