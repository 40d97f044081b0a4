/*
 * Declares three rank categories numbered 1 to 3; 0 is unnamed.
 */
namespace RankNetVo
{
    public enum ERankType
    {
        Fight = 1,
        Popularity = 2,
        Plunder = 3,
    }
}
