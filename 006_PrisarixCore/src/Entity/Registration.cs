/*
 * Maps a row holding an id, a name and a last-login time; the Timestamp attribute on Version marks
 * it as the row's concurrency token.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity
{
    public class Registration : NotifyBase
    {
        [Column("id")]
        public int Id { get; set; }

        string _name;
        [Column("name")]
        public string Name
        {
            get { return _name; }
            set { this.SetField(ref _name, value); }
        }

        DateTime _lastLogin;
        [Column("last_login")]
        public DateTime LastLogin
        {
            get { return _lastLogin; }
            set { this.SetField(ref _lastLogin, value); }
        }

        [Timestamp]
        public uint Version { get; set; }
    }
}
