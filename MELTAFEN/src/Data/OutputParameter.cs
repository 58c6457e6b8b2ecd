namespace MELTAFEN.Data
{

    public class OutputParameter<TValue>
    {
        private bool _valueSet;
        public TValue _value;

        /// <summary>
        /// The output parameter a wrapper may bind in place of its own; null unless the caller sets one.
        /// </summary>
        public Microsoft.Data.SqlClient.SqlParameter SqlParameter { get; set; }

        public TValue Value => _valueSet
            ? _value
            : throw new System.InvalidOperationException("Value not set.");

        /// <summary>
        /// Null or DBNull becomes default(TValue), so an Int result reads as 0.
        /// </summary>
        internal void SetValue(object value)
        {
            _valueSet = true;
            _value = value != null && !System.Convert.IsDBNull(value)
                ? (TValue)value
                : default;
        }
    }
}
