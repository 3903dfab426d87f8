/*
 * Holds number remappings keyed by a string built from a data type and an original number, and
 * translates card or monster numbers through them. Every read and write locks the dictionary.
 */
namespace Shared.SwapNumber {
    public class SwapNumberManager {
        private readonly System.Collections.Generic.Dictionary<string, Shared.DataClass.SwapNumberData> DataStorage = new System.Collections.Generic.Dictionary<string, Shared.DataClass.SwapNumberData>();
        public SwapNumberManager() {
        }
        public void AddData(Shared.DataClass.SwapNumberData data) {
            if (data == null) {
                return;
            }
            string key = Shared.DataClass.SwapNumberData.BuildKey(data.Type, data.Before);
            lock (DataStorage) {
                // A second entry with the same type and original number replaces the first.
                DataStorage[key] = data;
            }
        }
        public int SwapCardNumber(int beforeNumber) {
            string key = Shared.DataClass.SwapNumberData.BuildKey(Shared.DataClass.SwapDataType.Card, beforeNumber);
            Shared.DataClass.SwapNumberData data;
            lock (DataStorage) {
                DataStorage.TryGetValue(key, out data);
            }
            // A number without a mapping passes through unchanged, e.g. 500 with no entry returns
            // 500.
            return data == null ? beforeNumber : data.After;
        }
        public int SwapMonsterNumber(int beforeNumber) {
            string key = Shared.DataClass.SwapNumberData.BuildKey(Shared.DataClass.SwapDataType.Monster, beforeNumber);
            Shared.DataClass.SwapNumberData data;
            lock (DataStorage) {
                DataStorage.TryGetValue(key, out data);
            }
            return data == null ? beforeNumber : data.After;
        }
    }
}
