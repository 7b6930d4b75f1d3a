namespace quameVik.CoreFoundation {
    
    
    /// <summary>
    /// Represents JSON boolean.
    /// </summary>
    [System.Diagnostics.DebuggerDisplayAttribute("{_value}")]
    [System.SerializableAttribute()]
    public sealed partial class JsonBoolean : quameVik.CoreFoundation.JsonTypeSkeleton, quameVik.CoreFoundation.IJsonType, quameVik.CoreFoundation.IJsonBoolean, System.IEquatable<bool>, System.IEquatable<quameVik.CoreFoundation.IJsonBoolean> {
        
        /// <summary>
        /// The string representation of true values.
        /// </summary>
        public const string TrueString = "true";
        
        /// <summary>
        /// The string representation of false values.
        /// </summary>
        public const string FalseString = "false";
        
        /// <summary>
        /// The value is fixed at construction, so the shared True and False instances cannot
        /// change.
        /// </summary>
        private readonly bool _value;
        
        /// <summary>
        /// Represents JSON true value.
        /// </summary>
        public static readonly JsonBoolean True;
        
        /// <summary>
        /// Represents JSON false value.
        /// </summary>
        public static readonly JsonBoolean False;
        
        /// <summary>
        /// Writes itself to a JSON writer.
        /// </summary>
        /// <param name="writer">The destination JSON writer.</param>
        private JsonBoolean(bool value) : base(quameVik.CoreFoundation.JsonTypeCode.Boolean) {
            this._value = value;
        }
        
        public override void Write(quameVik.CoreFoundation.IJsonWriter writer) {
            if ((writer == null)) {
                throw new System.ArgumentNullException("writer");
            }
            // The text written is the lowercase literal produced by ToString.
            writer.WriteValue(this.ToString());
        }
        
        /// <summary>Returns a value indicating the JSON boolean value.</summary>
        /// <returns>A string representation of the value of the current instance.</returns>
        public override string ToString() {
            if ((this.Value == false)) {
                return "false";
            }
            else {
                return "true";
            }
        }
        
        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object. 
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>true if obj has the same value as this instance; otherwise, false.</returns>
        public override bool Equals(object obj) {
            if ((obj == null)) {
                return false;
            }
            // Exact type check. The class is sealed, so this matches only JsonBoolean.
            if ((obj.GetType() != typeof(JsonBoolean))) {
                return false;
            }
            return this.Equals(((JsonBoolean)(obj)));
        }
        
        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified System.Boolean value. 
        /// </summary>
        /// <param name="other">A System.Boolean value to compare to this instance.</param>
        /// <returns>true if obj has the same value as this instance; otherwise, false.</returns>
        public bool Equals(JsonBoolean other) {
            if ((other != null)) {
                return (this.Value == other.Value);
            }
            return false;
        }
        
        /// <summary>
        /// Returns a value indicating whether the value of this instance is equal to the value of the specified System.Boolean instance value. 
        /// </summary>
        /// <param name="other">A System.Object to compare to this instance.</param>
        /// <returns>true if other is a System.Boolean and has the same value as this instance; otherwise, false.</returns>
        public bool Equals(IJsonBoolean other) {
            if ((other != null)) {
                return (this.Value == other.Value);
            }
            return false;
        }
        
        /// <summary>
        /// Lets an instance be compared directly with a plain bool, without wrapping it.
        /// </summary>
        public bool Equals(bool other) {
            return (this.Value == other);
        }
        
        /// <summary>
        /// Returns the hashcode of the current instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode() {
            // Equal values hash alike, which is consistent with every Equals overload here.
            bool val = this.Value;
            return val.GetHashCode();
        }
        
        /// <summary>
        /// Gets a value indicate if this instance represents JSON true value.
        /// </summary>
        /// <value>true if the represented JSON value is true; otherwise, false.</value>
        public bool Value {
            get {
                return this._value;
            }
        }
        
        /// <summary>
        /// Gets a JsonBoolean instance base on boolean value.
        /// </summary>
        /// <param name="value">The boolean value.</param>
        /// <returns>JsonBoolean True if <c>True</c> else False</returns>
        public static JsonBoolean Get(bool value) {
            // Always returns one of the two shared instances, so reference equality holds between
            // any two results of Get.
            if (value) {
                return JsonBoolean.True;
            }
            return JsonBoolean.False;
        }
        
        /// <summary>
        /// Determines whether two specified instances of JsonBoolean are equal.
        /// </summary>
        /// <param name="a">The first jbool.</param>
        /// <param name="b">The second jbool.</param>
        /// <returns>true if a and b are equal; otherwise, false.</returns>
        public static bool Equals(JsonBoolean a, JsonBoolean b) {
            // The operands are cast to object so that the comparison below checks references and
            // does not call operator == again, which would recurse.
            object obj = a;
            object obj2 = b;
            if ((obj == obj2)) {
                return true;
            }
            // Exactly one side is null at this point, because two nulls already returned true.
            if (((obj == null) 
                        || (obj2 == null))) {
                return false;
            }
            return (a.Value == b.Value);
        }
        
        public static bool operator ==(JsonBoolean a, JsonBoolean b) {
            return JsonBoolean.Equals(a, b);
        }
        
        public static bool operator !=(JsonBoolean a, JsonBoolean b) {
            return !(JsonBoolean.Equals(a, b));
        }
        
        /// <summary>
        /// Converts the specified boolean value to its JSON boolean type.
        /// </summary>
        /// <param name="value">The boolean value.</param>
        /// <returns>A JSON boolean.</returns>
        public static implicit operator JsonBoolean(bool value) {
            // Goes through Get, so converting a bool never creates a new instance.
            return  JsonBoolean.Get(value);
        }

        /// <summary>
        /// A JSON null converts to a null reference, not to False.
        /// </summary>
        public static implicit operator JsonBoolean(JsonNull value)
        {
            return null;
        }
        /// <summary>
        /// This is explicit because a null JsonBoolean has no bool value. Converting null throws
        /// ArgumentNullException.
        /// </summary>
        public static explicit operator bool(JsonBoolean value) {
            if ((value == null)) {
                throw new System.ArgumentNullException();
            }
            return value.Value;
        }
        /// <summary>
        /// The static constructor runs before any static member is used, so True and False are set
        /// before Get can return them.
        /// </summary>
        static JsonBoolean() {
            JsonBoolean.True = new JsonBoolean(true);
            JsonBoolean.False = new JsonBoolean(false);
        }
    }
}
