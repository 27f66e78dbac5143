/*
 * Language codes as enum members; the last one, none, takes value 12, after the twelve languages.
 */
namespace Assets._Scripts.All
{
    public enum Local
    {
        ENG,
        ISP,
        ITAL,
        GER,
        POL,
        PORT,
        RUS,
        FRA,
        GRES,
        CHI,
        CHE,
        DAU,
        none
    }
}
