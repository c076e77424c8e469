/*
 * Declares an enum with default values Text 0, Number 1 and Json 2.
 */
namespace DraroNex;

public enum DeviceType
{
    Text,
    Number,
    Json
}
