/// <summary>
/// Portrait poses: RANDOM picks a Nolmal pose, Type_A to Type_F are the results, TopScene the title.
/// </summary>
public enum EnumCharaType
{
    RANDOM,
    Type_A,
    Type_B,
    Type_C,
    Type_D,
    Type_E,
    Type_F,
    TopScene,
    Nolmal_1,
    Nolmal_2,
    Nolmal_3,
    Nolmal_4,
    Nolmal_5,
    Nolmal_6,
    Nolmal_7,
}
