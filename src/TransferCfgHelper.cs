/*
 * Loads transfer rows. GetTransfer maps a list of ids to their configs, keeping input order and
 * length.
 */
using System.Collections.Generic;


public class TransferCfgHelper : BaseCfgHelper<TransferCfgHelper, TransferCfg>
{
    public TransferCfgHelper()
        : base()
    {
        AnalysisConfig(ConfigRule.Transfer);
    }


    internal List<TransferCfg> GetTransfer(List<int> list)
    {
        List<TransferCfg> targetTransfer = new List<TransferCfg>();
        for (int i = 0; i < list.Count; i++)
        {
            // This adds whatever GetCfg returns, including for ids that are not in the table.
            targetTransfer.Add(GetCfg(list[i]));
        }
        return targetTransfer;
    }
}
