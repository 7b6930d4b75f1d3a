namespace quameVik.CoreFoundation {
    using System;
    
    
    /// <summary>
    /// Skeletal implementation of a JSON type.
    /// </summary>
    [System.SerializableAttribute()]
    public abstract class JsonTypeSkeleton : IJsonType {
        
        /// <summary>
        /// This field is read by JsonTypeCode.
        /// </summary>
        private readonly JsonTypeCode jsonTypeCode;
        
        protected JsonTypeSkeleton(JsonTypeCode jsonTypeCode) {
            this.jsonTypeCode = jsonTypeCode;
        }
        
        /// <summary>
        /// Writes the value onto the writer.
        /// </summary>
        /// <param name="writer">Destination for the written value.</param>
        public abstract void Write(IJsonWriter writer);
        
        /// <summary>
        /// Gets the type code of the JSON type.
        /// </summary>
        /// <value>Type code of the JSON type.</value>
        public JsonTypeCode JsonTypeCode {
            // Returns the code stored in the private field.
            get {
                return this.jsonTypeCode;
            }
        }
    }
}
