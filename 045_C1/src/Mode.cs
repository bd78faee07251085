/// <summary>
/// The members carry no values of their own; they number 0 to 5 by declaration order.
/// </summary>
internal enum Mode
{
    Option0,
    Option1,
    Option2,
    Normal2,
    Thick,
    Dotted,
}
