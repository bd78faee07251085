/*
 * Plain holder of public fields: an entity context, an info type, a date and a list of integer
 * results.
 */
using Prisarix.Core;
using System;
using System.Collections.Generic;

namespace Prisarix.Search
{
    public class GlobalParamsSearchItem
    {
        public Prisarix.Core.PrisarixEntities context;

        public InfoTypes InfoType;

        public DateTime date;

        public List<int> ResultList;
    }
}
