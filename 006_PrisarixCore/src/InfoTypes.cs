namespace Prisarix.Core {
    /// <summary>
    /// The members are single letters, and the trailing comments give their names. Values run from
    /// 0 to 25 in letter order, so inserting a member shifts every later value.
    /// </summary>
    public enum InfoTypes {
        A,//"BasicProject"
        B,//"Project"
        C,//"MyCompany"
        D,//"CompanyFamily"
        E,//"Person"
        F,//"Property"
        G,//"Member"
        H,//"Task"
        I,//"Schedule"
        J,//"Supplier"
        K,//"Purchase"
        L,//"Sales"
        M,//"Stock"
        N,//"Process"
        O,//"Unit"
        P,//"Materials"
        Q,//"Product"
        R,//"Customer"
        S,//"Invoice"
        T,//"Billing"
        U,//"Bank"
        V,//"UH"
        W,//"WH30"
        X,//"WH40"
        Y,//"WH50"
        Z,//"Evmeto"
    }
}
