/// <summary>
/// Ties MapCameraCfg rows to the shared singleton helper with the MapCamera rule.
/// </summary>
public class MapCameraCfgHelper : BaseCfgHelper<MapCameraCfgHelper, MapCameraCfg>
{
    public MapCameraCfgHelper()
    {
        AnalysisConfig(ConfigRule.MapCamera);
    }
}
