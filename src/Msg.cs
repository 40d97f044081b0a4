/// <summary>
/// Network message: an ID, module and cmd header plus a JSON body, compressed when
/// WorldRule.compress_network_data is set.
/// </summary>
public class Msg {	
	public long ID;
	public int module;
	public int cmd;
	public byte[] Body;

	public T BodyToObject<T>() {
		// This must see the same flag value as when Body was written.
		if(WorldRule.compress_network_data) {
			return Util.ToObject<T>(Util.Decompress(Body));
		}
        return Util.ToObject<T>(Util.bytesToString(Body));
	}

    public void BodyPraseFrom<T>(T o)
    {
        if (WorldRule.compress_network_data)
        {
            Body = Util.Compress(DataSynHelper.ToJson(o));
        }
        else
        {
            Body = Util.stringToBytes(Util.ToJson(o));
        }
    }

}
