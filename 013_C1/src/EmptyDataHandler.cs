/*
 * A shared, fieldless handler for a source with no records. It reports both BOF and EOF, a count
 * of zero and a bookmark of -1, and it ignores every navigation and bookmark call.
 */
using System.Collections.Generic;
using C1.Document;
using C1.Report;

internal class EmptyDataHandler : DataHandler
{
    public static readonly EmptyDataHandler Instance = new EmptyDataHandler();

    private EmptyDataHandler()
    {
        // An empty field collection lets callers enumerate fields without null checks.
        this.m_Fields = new DataFieldCollection(new List<DataField>());
    }

    public override bool BOF()
    {
        return true;
    }

    public override bool EOF()
    {
        return true;
    }

    public override int GetBookmark()
    {
        return -1;
    }

    public override void MoveFirst()
    {
    }

    public override void MoveLast()
    {
    }

    public override void MoveNext()
    {
    }

    public override void MovePrevious()
    {
    }

    public override void SetBookmark(int bookmark)
    {
    }

    public override int Count
    {
        get
        {
            return 0;
        }
    }
}
