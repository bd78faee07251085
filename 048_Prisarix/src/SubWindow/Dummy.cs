/*
 * A plain data holder for a start date, an id and a title; the strings default to empty.
 */
using System;

namespace Prisarix.SubWindow;

public class Dummy
{
    public DateTime DueDateStart { get; set; }
    public string Id { get; set; } = "";
    public string Title { get; set; } = "";
}
