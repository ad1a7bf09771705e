# Settings of the stand-in services (sourced by the scripts; all on 127.0.0.1).
export LORDARIA_STORAGE_KEY="RFapbCtJiuuIybqp4DSp9ltWnfZYdf2wVhRDbyvaT4s="
export AZURITE_ACCOUNTS="lordariastorage:$LORDARIA_STORAGE_KEY"
export LORDARIA_TABLE_URL="http://127.0.0.1:10002/lordariastorage"
export LORDARIA_ROOT_URL="http://127.0.0.1:5080/events/2013_4"
export LORDARIA_SAS_URL="http://127.0.0.1:5080/sas"
export LORDARIA_RUN="${LORDARIA_RUN:-${TMPDIR:-/tmp}/lordaria-services}"
