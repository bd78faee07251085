/*
 * Audit stamps: CreatedAt and UpdatedAt times, each paired with an int id.
 */
using System;

namespace Prisarix.Core.Interface {
    public interface ISystemProperty {
        DateTime UpdatedAt { get; set; }
        int UpdatedBy { get; set; }
        DateTime CreatedAt { get; set; }
        int CreatedBy { get; set; }
    }
}
