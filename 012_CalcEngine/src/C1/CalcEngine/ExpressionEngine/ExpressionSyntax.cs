using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using C1.CalcEngine;
using C1.CalcEngine.ExpressionEngine;

namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// Describes a built-in function whose arguments arrive as unevaluated expressions, so the
    /// function decides which ones to evaluate and when. The argument count bounds are stored here
    /// but not checked by this type.
    /// </summary>
    public class FunctionDefinition
    {
        public FunctionDefinition(int minArgsCount, int maxArgsCount, Func<List<IExpression>, object> function, ItemType functionType)
        {
            MinArgsCount = minArgsCount;
            MaxArgsCount = maxArgsCount;
            Function = function;
            FunctionType = functionType;
        }

        public int MinArgsCount { get; set; }
        public int MaxArgsCount { get; set; }
        public Func<List<IExpression>, object> Function { get; set; }
        public ItemType FunctionType { get; set; }
    }

    public class CustomFunctionDefinition
    {
        /// <summary>
        /// Describes a user-registered function whose arguments arrive as already evaluated values
        /// rather than expressions.
        /// </summary>
        public CustomFunctionDefinition(int minArgsCount, int maxArgsCount, Func<List<object>, object> function, ItemType functionType)
        {
            MinArgsCount = minArgsCount;
            MaxArgsCount = maxArgsCount;
            Function = function;
            FunctionType = functionType;
        }

        public int MinArgsCount { get; set; }
        public int MaxArgsCount { get; set; }
        public Func<List<object>, object> Function { get; set; }
        public ItemType FunctionType { get; set; }
    }

    /// <summary>
    /// A pair of opening and closing characters that delimit a string literal. The two characters
    /// may be equal.
    /// </summary>
    public struct Quotes
    {
        public Quotes(char open, char close)
        {
            Open = open;
            Close = close;
        }

        public char Open { get; }
        public char Close { get; }
    }
}

/// <summary>
/// Holds everything the parser resolves names against: tokens, functions, constants, variables,
/// data fields and display aliases. Functions use a culture-aware case-insensitive lookup,
/// constants and variables an ordinal case-insensitive one, and fields and aliases are
/// case-sensitive.
/// </summary>
internal class ExpressionRegistry : IExpressionSyntax
{
    #region fields

    private readonly Dictionary<object, Token>                      _tokens;
    private readonly Dictionary<string, FunctionDefinition>         _functions;
    private readonly Dictionary<string, CustomFunctionDefinition>   _functionsCustom;
    private readonly List<string>                                   _fields;
    private readonly Dictionary<string, List<string>>               _aliasCollection;
    // alias dictionary for display names
    private readonly Dictionary<string, List<string>>               _fieldNames;
    private readonly Dictionary<string, object>                     _constants;
    private readonly Dictionary<string, object>                     _variables;
    private readonly List<ExpressionItem>                           _customItems;
    private readonly IExpressionEngine _engine;

    #endregion

    #region ctor

    public List<Quotes> StringQuotes { get; } = new List<Quotes>();

    public ExpressionRegistry(IExpressionEngine dataMap)
    {
        _engine = dataMap;
        _customItems        = new List<ExpressionItem>();
        _tokens             = new Dictionary<object, Token>();
        // Function names match regardless of case under the current culture, so two names
        // differing only in case collide on Add.
        _functions          = new Dictionary<string, FunctionDefinition>(StringComparer.CurrentCultureIgnoreCase);
        _functionsCustom    = new Dictionary<string, CustomFunctionDefinition>(StringComparer.CurrentCultureIgnoreCase);
        // Constant and variable names compare ordinally ignoring case, so "PI" and "pi" are the
        // same key.
        _constants          = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        _variables          = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        _fields             = new List<string>();
        // Alias keys and field names compare case-sensitively, unlike functions, constants and
        // variables.
        _aliasCollection    = new Dictionary<string, List<string>>();
        _fieldNames         = new Dictionary<string, List<string>>();
    }

    #endregion

    #region public

    /// <summary>
    /// Maps a display alias back to its field name. A real field name wins over an alias with the
    /// same text. When several fields share an alias, the first key in dictionary enumeration order
    /// is returned. Unknown text comes back unchanged, so the caller cannot tell a miss from a hit
    /// by the result.
    /// </summary>
    public string GetFieldName(string alias)
    {
        if(_fields.Contains(alias))
        {
            return alias;
        }

        foreach (var key in _fieldNames.Keys)
        {
            if(_fieldNames[key].Contains(alias))
            {
                return key;
            }
        }

        return alias;
    }

    /// <summary>
    /// Add a <see cref="ExpressionItem"/> to the list of items.
    /// </summary>
    /// <param name="item"><see cref="ExpressionItem"/> to add to the list.</param>
    public void AddItem(ExpressionItem item)
    {
        _customItems.Add(item);
    }

    /// <summary>
    /// Removes all <see cref="ExpressionItem"/> that were added using the <see cref="AddItem"/> method.
    /// </summary>
    public void ClearItems()
    {
        _customItems.Clear();
    }

    /// <summary>
    /// Registers an Expression constant.
    /// </summary>
    /// <param name="constantName">Name of the constant.</param>
    /// <param name="value">Constant value.</param>
    public void RegisterConstant(string constantName, object value)
    {
        // Add throws on a duplicate name, so a constant can be registered only once, unlike a
        // variable.
        _constants.Add(constantName, value);
    }

    /// <summary>
    /// Registers an Expression variable.
    /// </summary>
    /// <param name="variableName">Name of the variable.</param>
    /// <param name="variable">Variable value.</param>
    public void RegisterVariable(string variableName, object variable)
    {
        // The indexer overwrites, so re-registering a variable replaces its value instead of
        // throwing.
        _variables[variableName] = variable;
    }

    /// <summary>
    /// Registers Expression fields.
    /// </summary>
    public void RegisterFields()
    {
        // The list is rebuilt from scratch on every call, so fields from an earlier data source
        // never linger.
        _fields.Clear();

        var vm = _engine.DataSource;

        var expressionFieldNames = _engine.GetFieldNames();
        // Names supplied by the engine take priority. Reflection over the data source is only a
        // fallback.
        if (expressionFieldNames != null)
        {
            _fields.AddRange(expressionFieldNames);
        }
        else
        {
            var vType = vm?.GetType();

            if(vType != null)
            {
                // For a collection, the properties of its element type become the fields rather
                // than the collection's own properties such as Count.
                var pType = TypeExtensions.GetEnumerableElementType(vType);

                if(pType != null)
                {
                    vType = pType;
                }

                _fields.AddRange(vType.GetRuntimeProperties().Select(x=> x.Name));
            }
        }

        // Aliases are rebuilt on every field registration so attribute-derived display names
        // follow the current data source.
        RegisterAliases(vm);
    }

    /// <summary>
    /// Registers a Token
    /// </summary>
    /// <param name="sequence">String representing the token sequence</param>
    /// <param name="id">Token ID</param>
    /// <param name="type">Token Type</param>
    public void RegisterToken(object sequence, TKID id, TKTYPE type)
    {
        // Throws on a duplicate sequence. The sequence object itself is the key, so a string and a
        // char with the same text are different tokens.
        _tokens.Add(sequence, new Token(sequence, id, type));
    }

    /// <summary>
    /// Registers an Expression function
    /// </summary>
    /// <param name="name">Function name</param>
    /// <param name="minArgsCount">Minimum argument count</param>
    /// <param name="maxArgsCount">Maximum argument count</param>
    /// <param name="function">Function code</param>
    /// <param name="functionType">Function type</param>
    public void RegisterFunction(string name, int minArgsCount, int maxArgsCount, Func<List<IExpression>, object> function, ItemType functionType)
    {
        // Throws if the name, compared case-insensitively, is already registered.
        _functions.Add(name, new FunctionDefinition(minArgsCount, maxArgsCount, function, functionType));
    }

    /// <summary>
    /// Registers a standard Expression function
    /// </summary>
    /// <param name="name">Function name</param>
    /// <param name="argsCount">Arguments count</param>
    /// <param name="function">Function code</param>
    /// <param name="functionType">Function type</param>
    public void RegisterFunction(string name, int argsCount, Func<List<IExpression>, object> function, ItemType functionType)
    {
        RegisterFunction(name, argsCount, argsCount, function, functionType);
    }
    #endregion

    #region properties

    /// <summary>
    /// Gets/sets the characters that are allowed to be used in an Expression Identifier
    /// </summary>
    public string IdentifierChars { get; set; }
    #endregion

    #region internal

    /// <summary>
    /// Gets the token that has been regitered
    /// </summary>
    /// <param name="sequence">String representing the token sequence</param>
    /// <param name="t">Token that will be retrieved</param>
    public bool TryGetToken(object sequence, out Token t)
    {
        return _tokens.TryGetValue(sequence, out t);
    }


    /// <summary>
    /// Determines if a token starts with a specific character
    /// </summary>
    /// <param name="c"><see cref="Char"/> to look for at the start of the token sequences.</param>
    /// <returns><see cref="Boolean"/> value that determines if a token starts with the specific character.</returns>
    public bool HasTokenStartingWith(char c)
    {
        // Every token key must have a non-empty string form, or indexing the first character
        // throws.
        return _tokens.Any(t => t.Key.ToString()[0] == c);
    }

    /// <summary>
    /// Adds a list of expression items to the <see cref="ExpressionRegistry"/> collection.
    /// </summary>
    /// <param name="items">List of <see cref="ExpressionItem"/> to add to the <see cref="ExpressionRegistry"/> collection.</param>
    public void AddItems(IEnumerable<ExpressionItem> items)
    {
        _customItems.AddRange(items);
    }

    /// <summary>
    /// Gets the list of fields and added items
    /// </summary>
    public IEnumerable<ExpressionItem> GetItems()
    {
        var lstFields = new List<ExpressionItem>();

        // Each field is listed with its first alias as display name when it has one, otherwise
        // with its own name. Custom items follow the fields.
        lstFields.AddRange(_fields.Select((field) =>
            new ExpressionItem(field, field, (_fieldNames.ContainsKey(field) ? _fieldNames[field].FirstOrDefault() : field), ItemType.Field)));

        lstFields.AddRange(_customItems);
        return lstFields;
    }

    /// <summary>
    /// Registers a custom function
    /// </summary>
    /// <param name="name">Function name</param>
    /// <param name="minArgsCount">Minimum argument count</param>
    /// <param name="maxArgsCount">Maximum argument count</param>
    /// <param name="function">Delegate</param>
    /// <param name="functionType">Function type</param>
    public void RegisterCustomFunction(string name, int minArgsCount, int maxArgsCount, Func<List<object>, object> function, ItemType functionType)
    {
        // Custom functions live in a separate table, so a custom and a built-in function may share
        // a name.
        _functionsCustom.Add(name, new CustomFunctionDefinition(minArgsCount, maxArgsCount, function, functionType));
    }

    /// <summary>
    /// Ties a display alias to a field name; one alias may gather several field names. Throws if
    /// the target name is itself an alias key, or if it already belongs to any alias. The two
    /// checks run in that order across all keys.
    /// </summary>
    public void AddFieldAlias(string alias, string fieldName)
    {
        var flag = false;

        foreach (var key in _aliasCollection.Keys)
        {
            if(key == fieldName)
            {
                throw new Exception(ResourceStrings.AliasForAliasException);
            }
            if (_aliasCollection[key].Contains(fieldName))
            {
                flag = true;
            }
        }

        if (flag)
        {
            throw new Exception(ResourceStrings.AliasAlreadyExistAsAliasException);
        }

        if (_aliasCollection.ContainsKey(alias))
        {
            _aliasCollection[alias].Add(fieldName);
        }
        else
        {
            _aliasCollection.Add(alias, new List<string> { fieldName });
        }

        // The flattened alias table is rebuilt after each change, which re-reads attributes from
        // the data source too.
        RegisterAliases(_engine.DataSource);
    }

    /// <summary>
    /// Same rules as AddFieldAlias, but reports a violation by returning false instead of throwing.
    /// Nothing changes on false.
    /// </summary>
    public bool TryAddFieldAlias(string alias, string fieldName)
    {
        var flag = false;

        foreach (var key in _aliasCollection.Keys)
        {
            if (key == fieldName)
            {
                return false;
            }
            if (_aliasCollection[key].Contains(fieldName))
            {
                flag = true;
            }
        }

        if (flag)
        {
            return false;
        }

        if (_aliasCollection.ContainsKey(alias))
        {
            _aliasCollection[alias].Add(fieldName);
        }
        else
        {
            _aliasCollection.Add(alias, new List<string> { fieldName });
        }

        RegisterAliases(_engine.DataSource);
        return true;
    }

    /// <summary>
    /// Determines if a function definition has been registered. 
    /// </summary>
    /// <param name="name">Name of the function.</param>
    /// <param name="cfunc">An output parameter containing the funcition definition.</param>
    public bool TryGetFunction(string name, out FunctionDefinition cfunc)
    {
        return _functions.TryGetValue(name, out cfunc);
    }

    /// <summary>
    /// Determines if a custom function definition has been registered. 
    /// </summary>
    /// <param name="name">Name of the custom function.</param>
    /// <param name="cfunc">An output parameter containing the custom funcition definition.</param>
    public bool TryGetCustomFunction(string name, out CustomFunctionDefinition cfunc)
    {
        return _functionsCustom.TryGetValue(name, out cfunc);
    }

    /// <summary>
    /// Determines if a constant with the specified name has been registered.
    /// </summary>
    /// <param name="constantName">Name of the constant.</param>
    public bool IsConstant(string constantName)
    {
        return _constants.ContainsKey(constantName);
    }

    /// <summary>
    /// Gets the constants dictionary.
    /// </summary>
    public IDictionary<string, object> GetConstants()
    {
        // Returns the live dictionary, not a copy, so callers' changes affect later lookups.
        return _constants;
    }

    /// <summary>
    /// Determines if a variable with the specified name has been registered.
    /// </summary>
    /// <param name="variableName">Name of the variable.</param>
    public bool IsVariable(string variableName)
    {
        return _variables.ContainsKey(variableName);
    }

    /// <summary>
    /// Gets the variables dictionary.
    /// </summary>
    public IDictionary<string, object> GetVariables()
    {
        return _variables;
    }

    /// <summary>
    /// Determines if a field with the specified name has been registered.
    /// </summary>
    /// <param name="fieldName">Name of the field.</param>
    public bool IsField(string fieldName)
    {
        return _fields.Contains(fieldName);
    }
    #endregion

    #region private

    private void RegisterAliases(object vm)
    {
        // Rebuilt from empty: explicit aliases are copied first, then attribute display names are
        // appended per property.
        _fieldNames.Clear();
        foreach (var key in _aliasCollection.Keys)
        {
            foreach (var field in _aliasCollection[key])
            {
                if (_fieldNames.ContainsKey(field))
                {
                    // New lists are built per field so later appends from attributes do not change
                    // the source alias table.
                    _fieldNames[field].Add(key);
                }
                else
                {
                    _fieldNames.Add(field, new List<string> { key });
                }
            }
        }

        var vType = vm?.GetType();
        if (vType != null)
        {
            var pType = TypeExtensions.GetEnumerableElementType(vType);

            if (pType != null)
            {
                vType = pType;
            }

            var props = vType.GetRuntimeProperties();

            foreach (var prop in props)
            {
                var attributes = prop.GetCustomAttributes(true);
                foreach (Attribute attribute in attributes)
                {
                    var fieldName = "";
                    // Attributes are matched by type name only, so any attribute class with one of
                    // these names is read regardless of its namespace.
                    switch (attribute.GetType().Name)
                    {
                        case "DisplayAttribute":
                            // On a Display attribute the short name takes precedence. The full
                            // name is used only when the short name is null or empty.
                            fieldName = AttributeExtensions.GetAttributeValue(attribute, "ShortName") as string;
                            if (string.IsNullOrEmpty(fieldName))
                            {
                                fieldName = AttributeExtensions.GetAttributeValue(attribute, "Name") as string;
                            }
                            break;
                        case "DisplayNameAttribute":
                            fieldName = AttributeExtensions.GetAttributeValue(attribute, "DisplayName") as string;
                            break;
                    }

                    // A display name equal to the property name adds nothing and is skipped.
                    // Duplicates across attributes are not removed.
                    if (!string.IsNullOrEmpty(fieldName) && !fieldName.Equals(prop.Name))
                    {
                        if (_fieldNames.ContainsKey(prop.Name))
                        {
                            _fieldNames[prop.Name].Add(fieldName);
                        }
                        else
                        {
                            _fieldNames.Add(prop.Name, new List<string>() { fieldName });
                        }
                    }
                }
            }
        }
    }
    #endregion
}
