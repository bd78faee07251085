// The report engine (C1.Report) uses internal members of the document engine.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("C1.Report")]
