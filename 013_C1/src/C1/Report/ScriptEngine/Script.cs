namespace C1.Report.ScriptEngine
{
    /// <summary>
    /// This class is used to define scripts executed by the scripting engine.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class Script
    {
        public Script(string expression)
            : this(expression, null, false)
        {
        }

        public Script(string expression, string moduleName, bool isGlobal)
        {
            // A null expression is stored as an empty string, so Expression is never null.
            this.Expression = expression == null ? string.Empty : expression;
            // Without a name, a counter gives each script a unique numeric module name. The static
            // counter is not synchronized between threads.
            ModuleName = moduleName != null ? moduleName : (s_mod++).ToString();
            IsGlobal = isGlobal;
        }

        /// <summary>
        /// Gets a string that represents the module name for this instance.
        /// </summary>
        public string ModuleName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value that determines whether this is a global module.
        /// </summary>
        public bool IsGlobal
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a string that contains the wrapped expression.
        /// </summary>
        public string Expression
        {
            get;
            private set;
        }

        private static int s_mod = 0;
    }
}
