public class UICityTeamItem : GridPartItem<UIPrincipalityNetVo.DefenseVo>
{
}
