/*
 * Index-keyed data lookup that can be reloaded from a JSON string or a file name.
 */
namespace Shared.DataClass
{
    public interface IDataManager<in TIndexType, out TDataType>
    {
        void ReloadFromJsonString(string textValue);
        void ReloadFromJsonFile(string fileName);
        TDataType GetData(TIndexType index);
    }
}
