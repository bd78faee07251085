/// <summary>
/// Has sixteen members with no explicit values, numbered 0 to 15 in declaration order.
/// </summary>
internal enum Stage
{
    Step0,
    Step1,
    Step2,
    Step3,
    Step4,
    Step5,
    Step6,
    Step7,
    Step8,
    Step9,
    Step10,
    Rectangle2,
    Rounded,
    Stadium,
    Circle2,
    Unspecified,
}
