using System.Windows;
using System.Windows.Controls;

using C1.WPF.DataGrid;
using System.Data.SqlClient;
using System.Data.OleDb;
using static Prisarix.CommonV;
