/*
 * Holds one menu entry as a settable integer identifier paired with a text title.
 */
using System.Windows;
using C1.WPF.Grid;
using Microsoft.EntityFrameworkCore;
using NLog;

#pragma warning disable CS8600
#pragma warning disable CS8618
#pragma warning disable CS0067
#pragma warning disable CS8602

namespace Prisarix.Core
{
    public class SelectableMenuItem
    {
        public int Id { get; set; }
        /// <summary>
        /// Starts empty, so a newly created item has a non-null title.
        /// </summary>
        public string Title { get; set; } = "";
    }
   
}
