/*
 * Enum of four colours plus a Different value.
 */
namespace AirportEnums {
    public enum ColorEnums1 {
        Yellow,
        Red,
        Green,
        Blue,
        Different
    }
}
