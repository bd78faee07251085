/*
 * Abstract base for entity records. The four audit columns raise PropertyChanged through SetField
 * only when their value changes, while the other columns are plain auto-properties. It also holds
 * links to the creating and updating Account and to three Base rows, a jsonb extra object, a row
 * version, and two read-only display names looked up from the account service in the container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using DryIoc;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using ImTools;
using Microsoft.Extensions.Logging;

namespace Prisarix.Core;

public abstract class InfoBase : INotifyPropertyChanged
{
    private DateTime _updatedAt;

    [Column("updated_at")]
    public DateTime UpdatedAt
    {
        get => _updatedAt;
        set => SetField(ref _updatedAt, value);
    }

    private int _updatedBy;

    [Column("updated_by")]
    public int UpdatedBy
    {
        get => _updatedBy;
        set => SetField(ref _updatedBy, value);
    }

    private DateTime _createdAt;

    [Column("created_at")]
    public DateTime CreatedAt
    {
        get => _createdAt;
        set => SetField(ref _createdAt, value);
    }

    private int _createdBy;

    [Column("created_by")]
    public int CreatedBy
    {
        get => _createdBy;
        set => SetField(ref _createdBy, value);
    }

    public virtual  Account UpdatedAccount { get; set; }

    public virtual  Account CreatedAccount { get; set; }

    [NotMapped] public string UpdatedName
    {
        // Resolves IAccountMain from the container on every read and looks the name up in
        // AccountDict by UpdatedBy; the empty setter discards any assigned value.
        get => ContainerLocator.Container.Resolve<IAccountMain>().AccountDict[UpdatedBy].Name;

        set { }
    }

    [NotMapped]
    public string CreatedName
    {
        get => ContainerLocator.Container.Resolve<IAccountMain>().AccountDict[CreatedBy].Name;
       set { }
    }

    /// <summary>
    /// With Npgsql, a uint marked [Timestamp] becomes a concurrency token, so saving a row that was
    /// changed elsewhere after it was read fails.
    /// </summary>
    [Timestamp]
    public uint Version { get; set; }
        
    
    [NotMapped] public string ExString
    {
        get
        {
            // ExString is the JSON of Ex, or an empty string when Ex is null.
            if (Ex != null)
            {
                return JsonSerializer.Serialize(Ex);
            }
            else
            {
                return "";
            }
        }
    }

    [Column("ex", TypeName = "jsonb")]
    public InfoExtra? Ex { get; set; }

    /// <summary>
    /// BaseId is required, while the one-to-many and one-to-one parent keys are nullable.
    /// </summary>
    [Column("base1_id")]
    public int BaseId { get; set; }
    public virtual  Base Base { get; set; }
    [Column("base2_id")]
    public int? BaseManyId { get; set; }
    public virtual  Base BaseMany { get; set; }
    [Column("base3_id")]
    public int? BaseOneId { get; set; }
    public virtual  Base BaseOne { get; set; }
    
    
    
    public event PropertyChangedEventHandler PropertyChanged;



    protected void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        // Equal values return false and raise no event, so assigning the same value again does not
        // notify bindings.
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }
}
