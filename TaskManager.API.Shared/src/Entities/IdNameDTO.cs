/*
 * Id-and-name pair used as a filter option, with value equality and conversion to and from
 * PresetRaw.
 */
using System;
using TaskManager.API.Shared.RawDTOs;

namespace TaskManager.API.Shared.Entities
{
    public class IdNameDTO
    {
        public IdNameDTO(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public IdNameDTO()
        {
        }

        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Equal when ids match and names match ordinally, so case matters;
        /// List&lt;IdNameDTO&gt;.Contains and Remove rely on this.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is IdNameDTO other))
                return false;

            return other.Id == Id && string.Equals(other.Name, Name, StringComparison.Ordinal);
        }

        /// <summary>
        /// Hashes the same two fields as Equals, so equal instances share a bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(Id, Name);
        }

        public string ToDisplayName()
        {
            return Name;
        }

        /// <summary>
        /// Reads only the argument, never this instance: PropertyValue becomes Id and
        /// PropertyValueName becomes Name.
        /// </summary>
        public IdNameDTO FromPresetRaw(PresetRaw presetRaw)
        {
            return new IdNameDTO(presetRaw.PropertyValue, presetRaw.PropertyValueName);
        }

        public PresetRaw ToPresetRaw()
        {
            return new PresetRaw()
            {
                PropertyValueName = Name,
                PropertyValue = Id
            };
        }
    }
}
