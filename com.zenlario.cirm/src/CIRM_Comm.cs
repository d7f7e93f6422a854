/*
 * Defines one exception type and a set of plain data classes that describe material, profile and
 * job records: cut, roll, slit, fold, trim-form and shear jobs. The classes carry only public
 * fields, with no methods, properties or validation, so callers set and read the fields directly.
 * Some classes initialize every field to an empty string or zero, while others leave strings null.
 * SlitJob and ShearJob each own a fixed-size array of per-piece entries.
 */
using System;

namespace com.zenlario.cirm {
    /// <summary>
    /// Offers the three usual Exception constructors and adds nothing else. No code in this file
    /// throws it.
    /// </summary>
    public class CIRMCommException : Exception {
        public CIRMCommException() {}
        public CIRMCommException(string message) : base(message) {}
        public CIRMCommException(string message, Exception inner) : base(message, inner) {}
    }

    /// <summary>
    /// No field has an initializer, so on a new instance the strings are null and the numbers are
    /// 0. cutLength is a double here, while SlitJob declares cutLength as a string, so values
    /// cannot be copied between the two without conversion.
    /// </summary>
    public class CutJob {
        public string jobId;
        public string jobName;
        public string materialId;
        public string materialName;
        public string metalName;
        public double thickness;
        public string gauge;
        public string coatingName;
        public string hardnessName;
        public string colorName;
        public string finishName;
        public string finishSideUp;
        public string preHemmed;
        public string profileId;
        public string profileName;
        public int bends;
        public int hems;
        public double length;
        public double width;
        public string pitch;
        public double cutLength;
        public int quantity;
        public string label;
        public string scrap;
        public string workId;
        public string workName;
    }

    /// <summary>
    /// Every field is initialized, so the strings of a new instance are empty rather than null. It
    /// carries the same fields as TrimFormJob, plus the bundle fields and notes.
    /// </summary>
    public class RollJob {
        public int bends = 0;
        public string bundleId = "";
        public string bundleLabel = "";
        public string bundleName = "";
        public string coatingName = "";
        public string colorName = "";
        public string finishName = "";
        public string finishSideUp = "";
        public string gauge = "";
        public string hardnessName = "";
        public int hems = 0;
        public string jobId = "";
        public string jobName = "";
        public string label = "";
        public double length = 0;
        public string materialId = "";
        public string materialName = "";
        public string metalName = "";
        public string notes = "";
        public int quantity = 0;
        public string pitch = "";
        public string preHemmed = "";
        public string profileId = "";
        public string profileName = "";
        public double thickness = 0;
        public double width = 0;
        public string workName = "";
        public string workId = "";
    }

    /// <summary>
    /// The numeric fields start at 0 and the strings start null. This is the element type of
    /// ShearJob.shears.
    /// </summary>
    public class Shear {
        public int bends = 0;
        public string finishSideUp;
        public int hems = 0;
        public string label;
        public double length = 0;
        public string pitch;
        public int position = 0;
        public string preHemmed;
        public string profileId;
        public string profileName;
        public string scrap;
        public double width = 0;
    }

    /// <summary>
    /// Unlike CutJob, both the cutLength and gauge fields are strings, and the string fields start
    /// null.
    /// </summary>
    public class SlitJob {
        public string coatingName;
        public string colorName;
        public string cutLength;
        public string finishName;
        public string gauge;
        public string hardnessName;
        public string jobId;
        public string jobName;
        public double length = 0;
        public string materialId;
        public string materialName;
        public string metalName;
        public string patternId;
        public int quantity = 0;
        public double thickness = 0;
        public double width = 0;
        public string workId;
        public string workName;
        /// <summary>
        /// The array has 100 slots, and every slot is null until assigned, because creating a
        /// SlitJob creates no Slit objects. Code that fills it must assign each element, and
        /// readers must skip null slots. Assigning at index 100 or above throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Slit[] slits = new Slit[100];
    }

    /// <summary>
    /// position has no initializer, but as an int it still starts at 0. The strings start null.
    /// </summary>
    public class Slit {
        public int bends = 0;
        public string finishSideUp;
        public int hems = 0;
        public string label;
        public string pitch;
        public int position;
        public string preHemmed;
        public string profileId;
        public string profileName;
        public string scrap;
        public double width = 0;
    }

    /// <summary>
    /// Most attributes appear as an Id/Name pair, for example metalId with metalName. Every field
    /// starts empty or zero, never null.
    /// </summary>
    public class Material {
        public string coatingId = "";
        public string coatingName = "";
        public string colorId = "";
        public string colorName = "";
        public string finishId = "";
        public string finishName = "";
        public string gauge = "";
        public string hardnessId = "";
        public string hardnessName = "";
        public string materialId = "";
        public string materialName = "";
        public string metalId = "";
        public string metalName = "";
        public double thickness = 0;
    }

    /// <summary>
    /// Like CutJob, this has no initializers, so the strings are null until set. It has no
    /// cutLength, scrap or material-id-only variants beyond those declared.
    /// </summary>
    public class FoldJob {
        public string jobId;
        public string jobName;
        public string materialId;
        public string materialName;
        public string metalName;
        public double thickness;
        public string gauge;
        public string coatingName;
        public string hardnessName;
        public string colorName;
        public string finishName;
        public string finishSideUp;
        public string preHemmed;
        public string profileId;
        public string profileName;
        public int bends;
        public int hems;
        public string label;
        public double length;
        public double width;
        public string pitch;
        public int quantity;
        public string workName;
        public string workId;
    }

    /// <summary>
    /// Every field starts empty or zero, matching RollJob's defaults for the fields the two share.
    /// </summary>
    public class TrimFormJob {
        public int bends = 0;
        public string coatingName = "";
        public string colorName = "";
        public string finishName = "";
        public string finishSideUp = "";
        public string gauge = "";
        public string hardnessName = "";
        public int hems = 0;
        public string jobId = "";
        public string jobName = "";
        public string label = "";
        public double length = 0;
        public string materialId = "";
        public string materialName = "";
        public string metalName = "";
        public string pitch = "";
        public int quantity = 0;
        public string preHemmed = "";
        public string profileId = "";
        public string profileName = "";
        public double thickness = 0;
        public double width = 0;
        public string workId = "";
        public string workName = "";
    }

    public class ShearJob {
        public string coatingName;
        public string colorName;
        public string cutBlankId;
        public string finishName;
        public string gauge;
        public string hardnessName;
        public string jobId;
        public string jobName;
        public double length;
        public string materialId;
        public string materialName;
        public string metalName;
        public string patternId;
        public int quantity;
        public double thickness;
        public double width;
        public string workId;
        public string workName;
        /// <summary>
        /// As with SlitJob.slits, the 100 slots start null, so each Shear must be created and
        /// assigned before use. Indexes are limited to 0 through 99.
        /// </summary>
        public Shear[] shears = new Shear[100];
    }

    /// <summary>
    /// Every field starts empty or zero. geometry is held as a single string, and this class does
    /// not parse it.
    /// </summary>
    public class Profile {
        public int bends = 0;
        public int hems = 0;
        public double dropHeight = 0;
        public double dropWidth = 0;
        public string finishSideUp = "";
        public string preHemmed = "";
        public string profileId = "";
        public string profileName = "";
        public string geometry = "";
    }

}
