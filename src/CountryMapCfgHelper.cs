/** This is an automatically generated class by Luban. Please do not modify it. **/

public class CountryMapCfgHelper : BaseCfgHelper<CountryMapCfgHelper, CountryMapCfg>
{
}
