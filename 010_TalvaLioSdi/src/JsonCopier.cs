/*
 * Copies the elements of one JSON array from a reader to a writer token by token, without writing
 * the enclosing brackets, so the caller can append them into an array it has already opened. A
 * stack of ReaderState entries records whether the current token is expected as a value, inside an
 * object or inside an array, and Copy dispatches each token read by the top of that stack. When
 * the field filter rejects a property of an outermost object, a SuspendWriting marker is pushed so
 * that the property's name and whole value are read but not written.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalvaLio.Sdi
{
    public class JsonCopier
    {
        /// <summary>
        /// SuspendWriting sits beneath the Value state of an excluded property and is popped on the
        /// first token read after that value has been fully consumed.
        /// </summary>
        enum ReaderState
        {
            Value,
            Object,
            Array,
            SuspendWriting
        }

        private JsonTextReader _source;
        private JsonTextWriter _target;
        private Stack<ReaderState> _parseState = new Stack<ReaderState>();
        private Func<string, bool> _includeField;
        /// <summary>
        /// True while any SuspendWriting marker is on the stack; every write goes through
        /// IgnoreIfSuspended and is dropped while this holds.
        /// </summary>
        private bool _isSuspended = false;
        /// <summary>
        /// True when more than one Object state is on the stack; the field filter is then bypassed,
        /// so nested objects are copied whole.
        /// </summary>
        private bool _isInChildObject = false;

        private JsonCopier(JsonTextReader source, JsonTextWriter target, Func<string, bool> includeField = null)
        {
            _source = source;
            _target = target;
            _includeField = includeField;
        }

        /// <summary>
        /// Throws if the first token read is not StartArray. With a null filter every property is
        /// copied.
        /// </summary>
        public static void CopyArrayElements(JsonTextReader source, JsonTextWriter target, Func<string, bool> includeField = null)
        {
            var copier = new JsonCopier(source, target, includeField);
            copier.CopyArrayElements();
        }

        private void CopyArrayElements()
        {
            _source.Read();
            if (_source.TokenType != JsonToken.StartArray) {
                throw new Exception("CopyArrayElements did not start on a StartArray.");
            }
            // This bottom Array state stands for the source array itself; its EndArray pops it
            // without writing, so the target's array stays open.
            _parseState.Push(ReaderState.Array);
            Copy();
        }

        private void Copy()
        {
            // When the top state is a SuspendWriting marker, it is popped and jump makes the same
            // token be dispatched again to the state beneath, without reading another token. An
            // empty stack ends the copy, but this is checked only after the next token has been
            // read.
            while (_source.Read()) {
                var jump = false;
                do {
                    jump = false;
                    if (_parseState.Count == 0) {
                        return;
                    }
                    switch (_parseState.Peek()) {
                        case ReaderState.Value: ParseValue(); break;
                        case ReaderState.Object: ContinueObject(); break;
                        case ReaderState.Array: ContinueArray(); break;
                        // Example: for {"a":1,"b":2} with "a" excluded, the stack at the 1 is
                        // Array, Value, Object, SuspendWriting, Value; writing 1 is skipped and
                        // Value is popped; reading "b" finds SuspendWriting on top, pops it,
                        // clears the flag and jumps, so ContinueObject handles "b" as a normal
                        // property name.
                        case ReaderState.SuspendWriting:
                            _parseState.Pop();
                            _isSuspended = _parseState.Contains(ReaderState.SuspendWriting);
                            jump = true;
                            break;
                    }
                } while (jump);
            }
        }

        private void ContinueArray()
        {
            var token = _source.TokenType;
            switch (token) {
                case JsonToken.EndArray: {
                        // With two or more entries this is a nested array, whose Array state and
                        // the Value state holding it are both popped; a lone entry is the source
                        // array's own end, which is not written.
                        if (_parseState.Count >= 2) {
                            IgnoreIfSuspended(() => _target.WriteEndArray());
                            _parseState.Pop();
                            _parseState.Pop();
                        }
                        else {
                            _parseState.Pop();
                            break;
                        }
                        break;
                    }
                // Any other token starts a new element: a Value state is pushed and the token is
                // parsed at once.
                default: {
                        _parseState.Push(ReaderState.Value);
                        ParseValue();
                        break;
                    }
            }
        }

        private void ContinueObject()
        {
            var token = _source.TokenType;
            // Tokens other than a property name or the end of the object are passed over without
            // output.
            switch (token) {
                case JsonToken.PropertyName: {
                        var name = _source.Value.ToString();
                        // Only properties of outermost objects are filtered. The marker is pushed
                        // before the name is written, so the name and its value are both skipped.
                        if (!_isInChildObject && !IsIncluded(name)) {
                            SuspendWriting();
                        }
                        IgnoreIfSuspended(() => _target.WritePropertyName(name));
                        _parseState.Push(ReaderState.Value);
                        break;
                    }
                case JsonToken.EndObject: {
                        // Pops the Object state and the Value state that held it, then recomputes
                        // the child-object flag for whichever object is now on top.
                        IgnoreIfSuspended(() => _target.WriteEndObject());
                        _parseState.Pop();
                        _parseState.Pop();
                        DetectIfChildObject();
                        break;
                    }
            }
        }

        private void IgnoreIfSuspended(Action action)
        {
            if (!_isSuspended) {
                action();
            }
        }

        private void SuspendWriting()
        {
            _parseState.Push(ReaderState.SuspendWriting);
            _isSuspended = true;
        }

        private bool IsIncluded(string name)
        {
            if (_includeField == null) {
                return true;
            }
            return _includeField(name);
        }

            /// <summary>
            /// Scalars pop their Value state at once; objects and arrays push their own state,
            /// which is popped together with the Value beneath it at their end token. Token types
            /// with no case here throw.
            /// </summary>
            private void ParseValue()
        {
            switch (_source.TokenType) {
                case JsonToken.StartObject: IgnoreIfSuspended(() => _target.WriteStartObject()); _parseState.Push(ReaderState.Object); DetectIfChildObject(); break;
                case JsonToken.StartArray: IgnoreIfSuspended(() => _target.WriteStartArray()); _parseState.Push(ReaderState.Array); break;
                // Booleans are rebuilt by parsing their text form.
                case JsonToken.Boolean: IgnoreIfSuspended(() => _target.WriteValue(bool.Parse(_source.Value.ToString()))); _parseState.Pop(); break;
                case JsonToken.String: IgnoreIfSuspended(() => _target.WriteValue(_source.Value)); _parseState.Pop(); break;
                case JsonToken.Null: IgnoreIfSuspended(() => _target.WriteNull()); _parseState.Pop(); break;
                // Date and float values are written as read; integer values are rebuilt by parsing
                // their text form with the current culture.
                case JsonToken.Date: IgnoreIfSuspended(() => _target.WriteValue(_source.Value)); _parseState.Pop(); break;
                case JsonToken.Float: IgnoreIfSuspended(() => _target.WriteValue(_source.Value)); _parseState.Pop(); break;
                case JsonToken.Integer: IgnoreIfSuspended(() => _target.WriteValue(long.Parse(_source.Value.ToString()))); _parseState.Pop(); break;
                case JsonToken.Undefined: IgnoreIfSuspended(() => _target.WriteUndefined()); _parseState.Pop(); break;
                default: throw new Exception($"Unhandled token type {_source.TokenType} when value was expected.");
            }
        }

        private void DetectIfChildObject()
        {
            // Counts Object states, so an element object of the source array gives false and any
            // object inside it gives true.
            _isInChildObject = _parseState.Count(s => s == ReaderState.Object) > 1;
        }
    }
}
