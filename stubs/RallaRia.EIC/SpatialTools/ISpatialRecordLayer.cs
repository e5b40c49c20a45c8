// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a layer whose current record holds integer column values.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

namespace RallaRia.EIC.SpatialTools
{
    public interface ISpatialRecordLayer
    {
        int GetValue(int column);

        void SetValue(int column, int value);
    }
}
