/*
 * Enum of four colours plus a Different value.
 */
namespace AirportEnums {
    public enum ColorEnums {
        Yellow,
        Red,
        Green,
        Blue,
        Different
    }
}
