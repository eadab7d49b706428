/*
 * Payment config keyed by payment id, set by Init; GetData throws KeyNotFoundException for an
 * unknown id.
 */
using System.Collections.Generic;

public class DataPayment
{
    private Dictionary<int, cfg_payment> _data;

	public void Init(Dictionary<int, cfg_payment> data)
    {
		_data = data;
    }

    public cfg_payment GetData(int id)
    {
        cfg_payment outValue;
        _data.TryGetValue(id, out outValue);

        if (outValue == null)
            throw new KeyNotFoundException("can't find data for id = " + id);

        return outValue;
    }
}
